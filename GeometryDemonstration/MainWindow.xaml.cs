/*
 * Main window of the demonstration, where each click handler opens a new window and most of them
 * fill a GridDemonstration through a ShapeMaker. Each maker pairs a template shape, which carries
 * the stroke and any fixed parameters, with a Create method that turns a cell's two integers into
 * a shape. Every Create method works the same way: cast the template to its concrete type, call
 * Clone, and set the two varied parameters on the clone rather than on the template. The Farris
 * wheel handler instead uses FarrisShapeMaker with no delegate and an extra list of names.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Runtime.CompilerServices;
using FunctionalShapes;
using GeometryDemonstration.ShapeMakers;
using System.Windows.Media.Effects;

namespace GeometryDemonstration
   {
   /// <summary>
   /// Interaction logic for MainWindow.xaml
   /// </summary>
   public partial class MainWindow : Window
      {
      public MainWindow()
         {
         InitializeComponent();
         }

      /// <summary>
      /// Every click builds a fresh ShapeExplorer, and Show is non-modal, so several explorers can
      /// be open alongside the main window.
      /// </summary>
      private void Button_Click(object sender, RoutedEventArgs e)
         {
         Window window = new ShapeExplorer();
         window.Title = "Shape Explorer";
         window.Show();
         }


      /// <summary>
      /// As with the explorer, each click opens another Comparison window, and no title is set
      /// here.
      /// </summary>
      private void btComparison_Click(object sender, RoutedEventArgs e)
         {
         Window window = new Comparison();
         window.Show();
         }

      /// <summary>
      /// Shows a 6-column, 5-row grid of epicycloids with N varying along columns and D along rows;
      /// the template supplies the shared stroke.
      /// </summary>
      private void btEpicycloids_Click(object sender, RoutedEventArgs e)
         {
         GridDemonstration window = new GridDemonstration();
         window.Title = "Epicycloids";
         window.DisplayShapes(6, 5, new ShapeMaker()
            {
            ColumnName = "N",
            RowName = "D",
            Template = new Epicycloid()
               {
               Stroke = new SolidColorBrush(Colors.Navy),
               },
            Delegate = CreateEpicycloid
            });
         }

      /// <summary>
      /// Passed as the ShapeMaker delegate, with n and d as the cell's two values. The template
      /// must be an Epicycloid, because with any other shape the as cast gives null and the Clone
      /// call throws.
      /// </summary>
      FunctionalClosedShapeBase CreateEpicycloid(int n, int d, Shape template)
         {
         Epicycloid epicycloid = template as Epicycloid;
         // N and D are set only on the clone, so the template itself is not changed and serves
         // again for the next cell.
         Epicycloid epicycloid2 = (Epicycloid)epicycloid.Clone();
         epicycloid2.N = n;
         epicycloid2.D = d;
         return epicycloid2;
         }
      /// <summary>
      /// Same pattern as CreateEpicycloid for Epitrochoid templates; any other template type makes
      /// src null and fails at Clone.
      /// </summary>
      FunctionalClosedShapeBase CreateEpitrochoid(int n, int d, Shape template)
         {
         Epitrochoid src = template as Epitrochoid;
         Epitrochoid dest = (Epitrochoid)src.Clone();
         dest.N = n;
         dest.D = d;
         return dest;
         }

      FunctionalClosedShapeBase CreateHypocycloid(int n, int d, Shape template)
         {
         Hypocycloid hypocycloid = template as Hypocycloid;
         Hypocycloid hypocycloid2 = (Hypocycloid)hypocycloid.Clone();
         hypocycloid2.N = n;
         hypocycloid2.D = d;
         return hypocycloid2;
         }

      FunctionalClosedShapeBase CreateRose(int n, int d, Shape template)
         {
         Rose rose = template as Rose;
         Rose rose2 = (Rose)rose.Clone();
         rose2.N = n;
         rose2.D = d;
         return rose2;
         }

      FunctionalClosedShapeBase CreateHypotrochoid(int n, int d, Shape template)
         {
         Hypotrochoid hypotrochoid = template as Hypotrochoid;
         Hypotrochoid hypotrochoid2 = (Hypotrochoid)hypotrochoid.Clone();
         hypotrochoid2.N = n;
         hypotrochoid2.D = d;
         return hypotrochoid2;
         }

      /// <summary>
      /// Unlike the others, the two integers drive Alpha and Beta rather than N and D, matching the
      /// α and β labels set in btLissajous_Click.
      /// </summary>
      FunctionalClosedShapeBase CreateLissajous(int n, int d, Shape template)
         {
         Lissajous lissajous = template as Lissajous;
         Lissajous lissajous2 = (Lissajous)lissajous.Clone();
         lissajous2.Alpha = n;
         lissajous2.Beta = d;
         return lissajous2;
         }

      private void btHypocyloids_Click(object sender, RoutedEventArgs e)
         {
         GridDemonstration window = new GridDemonstration();
         window.Title = "Hypocyloids";
         window.DisplayShapes(6, 5, new ShapeMaker()
            {
            ColumnName = "N",
            RowName = "D",
            Template = new Hypocycloid()
               {
               Stroke = new SolidColorBrush(Colors.DarkGreen),
               },
            Delegate = CreateHypocycloid
            });
         }

      private void mRose_Click(object sender, RoutedEventArgs e)
         {
         GridDemonstration window = new GridDemonstration();
         window.Title = "Roses";
         window.DisplayShapes(6, 5, new ShapeMaker()
            {
            ColumnName = "N",
            RowName = "D",
            Template = new Rose()
               {
               Stroke = new SolidColorBrush(Colors.DarkMagenta),
               },
            Delegate = CreateRose
            });
         }

      private void btHypotroichoids_Click(object sender, RoutedEventArgs e)
         {
         GridDemonstration window = new GridDemonstration();
         window.Title = "Hypotrochoids";
         // Besides the stroke, M = 1.0 is the only value set on the template, and
         // CreateHypotrochoid changes only N and D, so M is left as the clone carries it.
         window.DisplayShapes(6, 5, new ShapeMaker()
            {
            ColumnName = "N",
            RowName = "D",
            Template = new Hypotrochoid()
               {
               M = 1.0,
               Stroke = new SolidColorBrush(Colors.DarkGreen),
               },
            Delegate = CreateHypotrochoid
            });
         }


      private void btEpitrochoids_Click(object sender, RoutedEventArgs e)
         {
         GridDemonstration window = new GridDemonstration();
         window.Title = "Epitrochoids";
         // The N = 4 and D = 1 set here are overwritten on each clone by CreateEpitrochoid before
         // it is returned, so M and the Sienna stroke are the template values the delegate leaves
         // alone.
         window.DisplayShapes(6, 5, new ShapeMaker()
            {
            ColumnName = "N",
            RowName = "D",
            Template = new Epitrochoid()
               {
               N = 4, D = 1, M = 1.0,
               Stroke = new SolidColorBrush(Colors.Sienna),
               },
            Delegate = CreateEpitrochoid
            });
         }

      private void btLissajous_Click(object sender, RoutedEventArgs e)
         {
         GridDemonstration window = new GridDemonstration();
         window.Title = "Lissajous";
         window.DisplayShapes(6, 5, new ShapeMaker()
            {
            ColumnName = "α",
            RowName = "β",
            Template = new Lissajous()
               {
               Stroke = new SolidColorBrush(Colors.DarkGreen),
               },
            Delegate = CreateLissajous
            });
         }

      /// <summary>
      /// Uses the same 6 by 5 grid as the other handlers, but through FarrisShapeMaker, so none of
      /// this window's Create methods is involved.
      /// </summary>
      private void btFarrrisWheel_Click(object sender, RoutedEventArgs e)
         {
         GridDemonstration wnd = new GridDemonstration();
         wnd.Title = "Farris Wheels";
         int columnCount = 6;
         int rowCount = 5;

         // The maker builds the shape for every cell; ColumnName and RowName label the two
         // frequencies varied across the grid.
         FarrisShapeMaker shapeMaker = new FarrisShapeMaker()
            {
            ColumnName = "F1",
            RowName = "F2",
            Template = new FarrisWheel()
               {
               Stroke = new SolidColorBrush(Colors.DarkGreen),
               },
            };
         // The extra list names three frequencies, F1 to F3, which is one more than the two
         // labelled as column and row.
         wnd.DisplayShapes(columnCount, rowCount, shapeMaker, new List<string>() { "F1", "F2", "F3" });
         }
      }
   }
