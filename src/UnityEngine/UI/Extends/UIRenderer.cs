namespace UnityEngine.UI.Extends
{
    /// <summary>
    /// Where a UI mesh takes its vertex colours: the graphic's colour, or the mesh's own.
    /// </summary>
    public enum ColorRender
    {
        image,
        vertex,
    }

    /// <summary>
    /// A UI graphic that an effect can hide and show without disabling it: while Enable is false it
    /// draws nothing.
    /// </summary>
    public class UIRenderer : MaskableGraphic
    {
        protected bool bShow = true;

        public bool Enable
        {
            get { return bShow; }
            set
            {
                bShow = value;
                SetVerticesDirty();
            }
        }
    }
}
