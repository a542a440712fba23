/*
 * Builds an ImageBrush for a window background from one of two bundled images, selected by a type
 * string.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace GameFirst_IV_3
{
    class setBackground
    {
        public ImageBrush SetBackground(String type)
        {
            ImageBrush brush = new ImageBrush();
            Image image = new Image();
            // Only "rog" and "pro" set an image. Any other value, including null, returns a brush
            // with no ImageSource.
            switch (type)
            {
                case "rog":
                    // The Image control only holds the BitmapImage on its way to
                    // brush.ImageSource.
                    image.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri(@"images/BackgroundBeta.png", UriKind.RelativeOrAbsolute));
                    brush.ImageSource = image.Source;
                    break;
                case "pro":
                    image.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri(@"images/Background_pro.png", UriKind.RelativeOrAbsolute));
                    brush.ImageSource = image.Source;
                    break;
            }
            
            return brush;
        }
    }
}
