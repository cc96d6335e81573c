namespace DesignSkinEditor.Models
{
    //interface per la conversione da oggetto a stringa javascript
    public interface IJavaScriptSerializer
    {
        /// <summary>
        /// Produces a JavaScript representation of the object as a string.
        /// </summary>
        string ToJavaScript();
    }
}
