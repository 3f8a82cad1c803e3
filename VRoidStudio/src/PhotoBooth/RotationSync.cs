/*
 * Each frame copies the reference's world rotation onto this object, leaving position alone;
 * reference must be assigned.
 */
using UnityEngine;

namespace VRoidStudio.PhotoBooth {
    /// <summary>
    /// 基準になるオブジェクトに回転させるコンポーネント。回転のみなのは、モデルを移動させたときにアームの根元と腰が離れてしまするため
    /// </summary>    
    class RotationSync : MonoBehaviour {
        
        public Transform reference;

        private void Update()
        {
            transform.rotation = reference.rotation;
        }
    }
}
