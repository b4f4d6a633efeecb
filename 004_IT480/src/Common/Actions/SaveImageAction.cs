using System.IO;
using System.Windows;
using System.Windows.Interactivity;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Microsoft.Practices.Prism.Interactivity.InteractionRequest;

namespace IT_480.Common.Actions
{
    /// <summary>
    /// Trigger action that saves a picture of the associated element as a PNG file at the path
    /// that the request's Content holds (the graph for the printed report).
    /// </summary>
    public class SaveImageAction : TriggerAction<FrameworkElement>
    {
        protected override void Invoke(object parameter)
        {
            var args = parameter as InteractionRequestedEventArgs;
            var path = args?.Context?.Content as string;
            if (path == null || AssociatedObject.ActualWidth < 1 || AssociatedObject.ActualHeight < 1)
            {
                return;
            }

            var bitmap = new RenderTargetBitmap((int)AssociatedObject.ActualWidth, (int)AssociatedObject.ActualHeight, 96, 96, PixelFormats.Pbgra32);
            bitmap.Render(AssociatedObject);
            var encoder = new PngBitmapEncoder();
            encoder.Frames.Add(BitmapFrame.Create(bitmap));
            using (var stream = new FileStream(path, FileMode.Create))
            {
                encoder.Save(stream);
            }

            args.Callback();
        }
    }
}
