/*
 * Lets code outside MonoBehaviour start coroutines through this component.
 */
using System.Collections;
using UnityEngine;

namespace VRoidStudio.PhotoBooth
{
  internal class CoroutineHandler : MonoBehaviour
  {
    public void StartCoroutineMethod(IEnumerator coroutine)
    {
      this.StartCoroutine(coroutine);
    }
  }
}
