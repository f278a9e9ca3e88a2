/*
 * Turns a string path, taken as relative to the folder of the current project file, into a
 * BitmapImage. It gives null when no file exists there, and binding back is not supported.
 */
using System;
using System.Windows.Data;
using System.Windows.Media.Imaging;
using System.IO;
using System.Windows;
using ExplorerInfrastructure;

namespace BaseTypesControlLib.Converters
{
    public class BitmapPathConverter : System.Windows.Data.IValueConverter
    {
        #region Converter

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            string imagePath = value as string;
            string projectDir = System.IO.Path.GetDirectoryName(ProjectInfo.GetInstance().Path);
            imagePath = imagePath == null ? "" : imagePath;
            // Forward slashes become backslashes, so "img/a.png" and "img\a.png" resolve to the
            // same file.
            imagePath = imagePath.Replace('/', '\\');
            projectDir = projectDir == null ? "" : projectDir;
            // Path.Combine returns imagePath alone when it is already rooted, so absolute paths
            // also work.
            string absolutePath = Path.Combine(projectDir, imagePath);
            if (File.Exists(absolutePath))
            {
                return new BitmapImage(new Uri(absolutePath, UriKind.RelativeOrAbsolute));
            }
            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
        #endregion
    }
}
