/*
 * Colour scheme parameters: a canvas colour, a base colour and a theme name.
 */
using System.Drawing;


namespace Common.Domain
{
    public interface IMetroColorParameters
    {
        Color CanvasColor { get; }
        Color BaseColor { get; }
        string ThemeName { get; }
    }
}
