/*
 * Carries a theme's canvas color, base color and theme name. The fields are readonly, are set only
 * in the constructors and are exposed through getters.
 */
using System;
using System.Drawing;
using Common.Framework;
using Common.Logging;

namespace Common.Domain
{
    [Serializable]
    public class MetroColorParameters : IMetroColorParameters
    {
        private readonly Color itsCanvasColor;
        private readonly Color itsBaseColor;
        private readonly String itsThemeName;

        /// <summary>
        /// Stores themeName as given, including null.
        /// </summary>
        public MetroColorParameters(Color canvasColor, Color baseColor, String themeName)
        {
            itsCanvasColor = canvasColor;
            itsBaseColor = baseColor;
            itsThemeName = themeName;
        }

        /// <summary>
        /// Without a theme name, ThemeName becomes String.Empty rather than null, so readers can
        /// call string members on it without a null check.
        /// </summary>
        public MetroColorParameters(Color canvasColor, Color baseColor)
        {
            itsCanvasColor = canvasColor;
            itsBaseColor = baseColor;
            itsThemeName = String.Empty;
        }


        public Color CanvasColor
        {
            get { return itsCanvasColor; }
        }

        public Color BaseColor
        {
            get { return itsBaseColor; }
        }

        public String ThemeName
        {
            get { return itsThemeName; }
        }
    }
}
