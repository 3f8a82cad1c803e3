using System;

namespace CyveZo.ModelIR.Attachment
{
    /// <summary>
    /// Adds components to a built part (spring bones and the like) and removes them again.
    /// </summary>
    public interface IAttachmentDelegate : IDisposable
    {
        void PreBuild(PreBuildEventArgs e);
        void PostBuild(PostBuildEventArgs e);
        void Detached(DetachedEventArgs e);
    }
}
