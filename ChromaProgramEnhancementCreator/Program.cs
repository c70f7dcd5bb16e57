/*
 * Starts the Windows Forms application with visual styles and GDI+ text rendering, then shows a
 * SplashScreen as its main form.
 */
using System;
using System.Windows.Forms;

namespace CharacterDesignerNS
{
   static class Program
   {
      /// <summary>
      /// Defines the entry point of the application.
      /// </summary>
      [STAThread]
      static void Main()
      {
         Application.EnableVisualStyles();
         Application.SetCompatibleTextRenderingDefault(false);
         // Run blocks until the splash screen closes, which ends the message loop and the
         // application.
         Application.Run(new SplashScreen());
      }
   }
}
