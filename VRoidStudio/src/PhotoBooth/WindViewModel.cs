/*
 * Wraps WindModel for binding. Each direction setter writes straight into the model's shared
 * Parameters, which the updater reads every FixedUpdate, and then raises a notification. The
 * remaining methods forward to the model.
 */
using UnityEngine;
using VRoidStudio.Application;

namespace VRoidStudio.PhotoBooth
{
    internal sealed class WindViewModel : BindableBase
    {
        private WindModel _windModel;

        /// <summary>
        /// The model creates its wind updater immediately for the given avatar.
        /// </summary>
        public WindViewModel(GameObject avatar)
        {
            _windModel = new WindModel(avatar);
        }

        public float DirectionX
        {
            get { return _windModel.Parameters.directionX; }
            set
            {
                _windModel.Parameters.directionX = value;
                OnPropertyChanged("DirectionX");
            }
        }

        public float DirectionY
        {
            get { return _windModel.Parameters.directionY; }
            set
            {
                _windModel.Parameters.directionY = value;
                OnPropertyChanged("DirectionY");
            }
        }

        public float DirectionZ
        {
            get { return _windModel.Parameters.directionZ; }
            set
            {
                _windModel.Parameters.directionZ = value;
                OnPropertyChanged("DirectionZ");
            }
        }

        public void Reset()
        {
            // Reset goes through the setters so that bindings are notified. The defaults are all
            // zero, which stops the wind.
            DirectionX = _windModel.DefaultParameters.directionX;
            DirectionY = _windModel.DefaultParameters.directionY;
            DirectionZ = _windModel.DefaultParameters.directionZ;
        }

        public void EnableUpdater()
        {
            _windModel.EnableUpdater();
        }

        public void DisableUpdater()
        {
            _windModel.DisableUpdater();
        }

        internal void OnEnable()
        {
            // This collects the spring bones again, for example after the avatar's hierarchy has
            // changed.
            _windModel.OnEnable();
        }

        internal void SetGO(GameObject umaGameObject)
        {
            // This replaces the updater with one bound to the new GameObject. The wind direction
            // is kept, because Parameters is shared.
            _windModel.SetGO(umaGameObject);
        }
    }
}
