/*
 * Wraps a file path and lazily produces a WPF image of the icon that Windows associates with that
 * file. The Icon getter extracts the icon on first access and caches it in the icon field.
 */
using System.Drawing;
using System.IO;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Media.Imaging;

public class FileToImageIconConverter
{
    private string filePath;
    private System.Windows.Media.ImageSource icon;
    public string FilePath
    {
        get
        {
            return filePath;
        }
    }
    public System.Windows.Media.ImageSource Icon
    {
        get
        {
            // When the file is missing, Icon returns null. It checks again on the next access, so
            // an icon appears once the file exists.
            if (icon == null && File.Exists(FilePath))
            {
                // The using block frees the native icon once its handle has been turned into a
                // BitmapSource.
                using (System.Drawing.Icon sysicon = System.Drawing.Icon.ExtractAssociatedIcon(FilePath))
                {
                    icon = Imaging.CreateBitmapSourceFromHIcon(sysicon.Handle, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());
                }
            }
            return icon;
        }
    }
    public FileToImageIconConverter(string filePath)
    {
        this.filePath = filePath;
    }
}
