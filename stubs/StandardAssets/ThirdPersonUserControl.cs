//Stand-in for the player controller from Unity's Standard Assets, with the carried object the game gave it.
using UnityEngine;

namespace UnityStandardAssets.Characters.ThirdPerson
{
    /// <summary>
    /// Reads no input and moves nothing, unlike the Standard Assets controller.
    /// </summary>
    public class ThirdPersonUserControl : MonoBehaviour
    {
        public string carriedObject;
    }
}
