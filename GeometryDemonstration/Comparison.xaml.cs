/*
 * Code-behind for the Comparison window, which the main window opens; its constructor only loads
 * the XAML-defined content through InitializeComponent.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows;
using FunctionalShapes;
using System.Windows.Controls;

namespace GeometryDemonstration
   {
   /// <summary>
   /// Interaction logic for Comparison.xaml
   /// </summary>
   public partial class Comparison : Window
      {
      public Comparison()
         {
         InitializeComponent();
         }
      }
   }
