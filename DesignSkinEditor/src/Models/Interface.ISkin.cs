using System;

namespace DesignSkinEditor.Models
{
    /// <summary>
    /// Interface del modello che contiene le classi del Visual Style
    /// </summary>
    public interface ISkin : IJavaScriptSerializer, ICloneable<ISkin>
    {
        string Name { get; set; }
        /// <summary>
        /// Style used for single-choice questions; Multiple holds the multi-choice one.
        /// </summary>
        ISkinItem Single { get; set; }
        ISkinItem Multiple { get; set; }

        string ToCSS();

        string GeneratePreview();

        bool Save();

        /// <summary>
        /// Returns false on failure; read LastException for the cause.
        /// </summary>
        bool Delete();

        Exception LastException { get; }

        /// <summary>
        /// Directory in appoggio, da usare per costruire l'aspetto grafico
        /// </summary>
        string TempDirectory { get; }
    }
}
