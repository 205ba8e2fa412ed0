/*
 * Shows a list of sample curve shapes, an editor for the selected one, and a way to export the
 * edited shape as an image. On load it builds seven shapes, wraps each in a ShapeAdaptor with a
 * display name, and binds the list to that collection. It then selects an item, which raises
 * SelectionChanged and hands that shape to ucShapeEditor. The export menu renders the editor's
 * current shape into a bitmap sized from contShape. SaveBitmap then picks an encoder from the
 * chosen file's extension.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Shapes;
using System.IO;
using Microsoft.Win32;
using FunctionalShapes;

namespace GeometryDemonstration
{
    public partial class ShapeExplorer : Window
    {
        /// <summary>
        /// Filled in Window_Loaded before it becomes lsShapes.ItemsSource.
        /// </summary>
        ObservableCollection<ShapeAdaptor> mShapes = new ObservableCollection<ShapeAdaptor>();

        public ShapeExplorer()
        {
            InitializeComponent();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            Epicycloid epiCycloid = new Epicycloid()
            {
                Fill = new SolidColorBrush(Colors.Beige),
                Stroke = new SolidColorBrush(Colors.Indigo),
                R = 20,
                N = 5,
                D = 6,
                StrokeThickness = 3
            };

            mShapes.Add(new ShapeAdaptor() { Name = "Epicycloid", Shape = epiCycloid });

            Epitrochoid epitrochoid = new Epitrochoid()
            {
                Fill = new SolidColorBrush(Colors.Beige),
                Stroke = new SolidColorBrush(Colors.Brown),
                M = 1.0,
                N = 5,
                D = 6,
                StrokeThickness = 3
            };

            mShapes.Add(new ShapeAdaptor() { Name = "Epitrochoid", Shape = epitrochoid });

            FarrisWheel farrisWheel = new FarrisWheel()
            {
                Fill = new SolidColorBrush(Colors.PowderBlue),
                Stroke = new SolidColorBrush(Colors.Red),
                StrokeThickness = 3
            };

            mShapes.Add(new ShapeAdaptor() { Name = "Farris Wheel", Shape = farrisWheel });

            Hypocycloid hypoCycloid = new Hypocycloid()
            {
                Fill = new SolidColorBrush(Colors.Beige),
                Stroke = new SolidColorBrush(Colors.Blue),
                R = 20,
                N = 5,
                D = 6,
                StrokeThickness = 3
            };
            mShapes.Add(new ShapeAdaptor() { Name = "Hypocycloid", Shape = hypoCycloid });

            Hypotrochoid hypotrochoid = new Hypotrochoid()
            {
                Fill = new SolidColorBrush(Colors.Beige),
                Stroke = new SolidColorBrush(Colors.Brown),
                N = 4,
                D = 1,
                StrokeThickness = 3
            };
            mShapes.Add(new ShapeAdaptor() { Name = "Hypotrochoid ", Shape = hypotrochoid });


            Lissajous lissajous = new Lissajous()
            {
                Fill = new SolidColorBrush(Colors.PowderBlue),
                Stroke = new SolidColorBrush(Colors.Red),
                StrokeThickness = 3
            };

            mShapes.Add(new ShapeAdaptor() { Name = "Lissajous", Shape = lissajous });

            Rose rose = new FunctionalShapes.Rose()
            {
                Fill = new SolidColorBrush(Colors.Beige),
                Stroke = new SolidColorBrush(Colors.Green),
                A = 40,
                N = 5,
                D = 6,
                StrokeThickness = 3
            };
            mShapes.Add(new ShapeAdaptor() { Name = "Rose", Shape = rose });

            lsShapes.ItemsSource = mShapes;

            // Must come after setting ItemsSource; selecting index 1 (the Epitrochoid, the second
            // one added) raises lsShapes_SelectionChanged, so the editor starts with a shape.
            lsShapes.SelectedIndex = 1;

            ucShapeEditor.LinkBackground(rectBg);

        }

        private void lsShapes_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The list's items are the ShapeAdaptor objects from mShapes, so the cast recovers the
            // wrapped shape.
            ucShapeEditor.Shape = ((ShapeAdaptor)lsShapes.SelectedItem).Shape;
        }

        private void mnuExport_Click(object sender, RoutedEventArgs e)
        {
            // Truncates to int before doubling, e.g. an ActualHeight of 150.6 gives 150 and then
            // 300 pixels; the bitmap is rendered at 196 DPI.
            int height = (int)contShape.ActualHeight * 2;
            int width = (int)contShape.ActualWidth * 2;
            RenderTargetBitmap bmp = new RenderTargetBitmap(width, height, 196, 196, PixelFormats.Pbgra32);
            // Renders only the editor's shape element, not the surrounding container.
            bmp.Render(ucShapeEditor.Shape);

            SaveFileDialog dlg = new SaveFileDialog();
            dlg.Filter = "Gif Files (*.gif)|*.gif|Jpeg Files(*.jpg)|*.jpg|Png Files (*.png)|*.png";

            string path = "";

            // path keeps its initial value when the dialog is cancelled, and SaveBitmap writes
            // only for a .gif, .png or .jpg extension.
            if (dlg.ShowDialog(this).Value)
            {
                path = dlg.FileName;
            }

                SaveBitmap(path, bmp);
        }

        /// <summary>
        /// Chooses the encoder by the lower-cased extension, so "shape.PNG" is saved as PNG; any
        /// other extension, including ".jpeg", returns without writing a file.
        /// </summary>
        private void SaveBitmap(string path, BitmapSource bSource)
        {
            string ext = System.IO.Path.GetExtension(path).ToLower();
            BitmapEncoder encoder;

            if (ext == ".gif") encoder = new GifBitmapEncoder();
            else if (ext == ".png") encoder = new PngBitmapEncoder();
            else if (ext == ".jpg") encoder = new JpegBitmapEncoder() { QualityLevel = 100 }; 
            else return;

            // Wraps the bitmap as a single frame; File.Create replaces an existing file, and the
            // using block closes the stream after encoding.
            encoder.Frames.Add(BitmapFrame.Create(bSource));
            using (Stream stream = File.Create(path)) encoder.Save(stream);
        }
    }
}
