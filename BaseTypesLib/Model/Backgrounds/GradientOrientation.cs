/*
 * Directions in which a two-colour linear gradient background can run.
 */
namespace BaseTypesLib.Model.Backgrounds
{
    public enum GradientOrientation
    {
        Horizontal, Vertical
    }
}
