namespace MilaBex.Studio.Analytics.Events
{
    /// <summary>Names of the custom analytics events the studio sends.</summary>
    public enum EventName
    {
        studio_model_create_new,
        studio_model_open,
        studio_model_saved,
        studio_model_saved_overwrite,
        studio_model_converted,
        studio_startup_modal_for_beginner,
        studio_startup_modal_difference_beta,
        OpenApplication,
        PhotoCapture,
        VRMExport,
        SendModel,
    }
}
