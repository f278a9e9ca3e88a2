/*
 * Turns a background model object into a WPF brush for one-way binding. Convert picks a branch by
 * the value's runtime type: the two colour backgrounds become solid brushes built inline, and
 * gradient and image backgrounds go to their helpers. Null, or any other type, gives null, so no
 * brush is shown. The image helper uses ProjectInfo.GetInstance() to find the project folder when
 * the background has none.
 */
using System;
using System.Globalization;
using System.IO;
using System.Windows.Data;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using BaseTypesLib.Model.Backgrounds;

namespace BaseTypesLib.Converters
{
    public class BackgroundToBrushConverter : IValueConverter
    {
        //converts the actual background into a brush that can be displayed

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
                return null;

            // TransparentColorBackground derives from SolidColorBackground, so it must be tested
            // first; if the two branches were swapped, a transparent background would take the
            // solid branch and lose its Alpha.
            if(value is TransparentColorBackground)
            {
                var transparentBg = value as TransparentColorBackground;
                // The stored Alpha replaces the Color's own alpha; only the red, green and blue
                // channels are taken from Color.
                var brush = new SolidColorBrush(Color.FromArgb(transparentBg.Alpha,
                    transparentBg.Color.R, transparentBg.Color.G, transparentBg.Color.B));

                return brush;
            }
            else if (value is SolidColorBackground)
            {
                var solidBg = value as SolidColorBackground;
                // Alpha is forced to 255, so a solid background is always drawn opaque whatever
                // alpha its Color has.
                var brush = new SolidColorBrush(Color.FromArgb(255, 
                    solidBg.Color.R, solidBg.Color.G, solidBg.Color.B));

                return brush;
            }
            else if (value is LinearGradientBackground)
            {
                return GetGradientBrush(value as LinearGradientBackground);
            }
            else if(value is ImageBackground)
            {
                return GetImageBrush(value as ImageBackground);
            }

            return null;
        }

        #region Helper Methods

        /// <summary>
        /// Color1 sits at offset 0 and Color2 at offset 1. The points use the brush's default
        /// relative units, so Horizontal runs from (0,0) to (1,0), left to right. Any other
        /// orientation runs from (0,0) to (0,1), top to bottom.
        /// </summary>
        private Brush GetGradientBrush(LinearGradientBackground bg)
        {
            var brush = new LinearGradientBrush();
            brush.GradientStops.Add(new GradientStop(bg.Color1, 0));
            brush.GradientStops.Add(new GradientStop(bg.Color2, 1));
            brush.StartPoint = new System.Windows.Point(0, 0);

            if (bg.Orientation == Model.Backgrounds.GradientOrientation.Horizontal)
                brush.EndPoint = new System.Windows.Point(1, 0);
            else
                brush.EndPoint = new System.Windows.Point(0, 1);

            return brush;
        }

        private Brush GetImageBrush(ImageBackground bg)
        {
            var brush = new ImageBrush();

            string projPath = bg.ProjectPath;
            string imgPath = bg.ImagePath;

            // A null ProjectPath falls back to the folder that holds the current project's path.
            if(projPath == null)
                projPath = Path.GetDirectoryName(ExplorerInfrastructure.ProjectInfo.GetInstance().Path);

            if (imgPath == null || string.IsNullOrEmpty(imgPath)) //no image, no brush
                return null;

            // Forward slashes become backslashes: project folder proj and image img/bg.png give
            // proj\img\bg.png.
            string fullPath = Path.Combine(projPath, imgPath).Replace("/", "\\");

            // A missing file still returns a brush, with no ImageSource; its stretch and alignment
            // settings are still applied.
            if (File.Exists(fullPath))
            {
                Uri uri = new Uri(fullPath, UriKind.RelativeOrAbsolute);
                brush.ImageSource = new BitmapImage(uri);
            }

            if (bg.Repeat == ImageRepeat.ScaleToFit)
            {
                brush.Stretch = Stretch.Fill;
            }
            else if (bg.Repeat == ImageRepeat.None)
            {
                brush.Stretch = Stretch.None;
            }
            else //default
            {
                // ImageRepeat.Both reaches this branch and tiles the image at its natural size.
                // For a 100 by 50 image the viewport is (0,0,100,50), so copies repeat every 100
                // units across and 50 down.
                brush.Stretch = Stretch.None;
                brush.TileMode = TileMode.Tile;
                brush.ViewportUnits = BrushMappingMode.Absolute;
                if (brush.ImageSource != null)
                    brush.Viewport = new System.Windows.Rect(0, 0, brush.ImageSource.Width, brush.ImageSource.Height);
            }

            // Center, and any value not listed, falls back to centred alignment; the vertical
            // switch below does the same.
            switch (bg.PositionX)
            {
                case PositionX.Left:
                    brush.AlignmentX = AlignmentX.Left;
                    break;
                case PositionX.Right:
                    brush.AlignmentX = AlignmentX.Right;
                    break;
                default:
                    brush.AlignmentX = AlignmentX.Center;
                    break;
            }

            switch (bg.PositionY)
            {
                case PositionY.Top:
                    brush.AlignmentY = AlignmentY.Top;
                    break;
                case PositionY.Bottom:
                    brush.AlignmentY = AlignmentY.Bottom;
                    break;
                default:
                    brush.AlignmentY = AlignmentY.Center;
                    break;
            }

            return brush;
        }

        #endregion

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
