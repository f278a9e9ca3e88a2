/*
 * Ways an image fills its background: unscaled, tiled, or stretched to fit.
 */
namespace BaseTypesLib.Model.Backgrounds
{
    public enum ImageRepeat
    {
        None, Both, ScaleToFit
    }
}
