/*
 * Declares an empty sealed MonoBehaviour with no members of its own.
 */
using UnityEngine;

namespace VRoidStudio.PhotoBooth
{
    internal sealed class PhotoBoothCoroutineExecutor : MonoBehaviour
    {
    }
}
