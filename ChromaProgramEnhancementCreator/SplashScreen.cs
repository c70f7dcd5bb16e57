/*
 * Its timer starts only when the form is first shown and ticks once after 1500 ms; that tick stops
 * the timer, opens the character designer centred in the primary screen's working area and hides
 * this form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace CharacterDesignerNS
{
   /// <summary>
   /// The form the program runs: shows the logo for a moment, then opens the
   /// character designer and stays hidden while the designer is open.
   /// </summary>
   class SplashScreen : Form
   {
      private const int displayTime = 1500;

      private Timer timer_;

      public SplashScreen()
      {
         Image logo = CharacterDesignerNS.Properties.Resources.Logo;

         this.FormBorderStyle = FormBorderStyle.None;
         this.StartPosition = FormStartPosition.CenterScreen;
         this.ShowInTaskbar = false;
         // The window takes the logo's size, so the docked picture box shows exactly the logo.
         this.ClientSize = logo.Size;
         this.Text = "Chroma Program Enhancement Creator";
         this.Controls.Add(new PictureBox { Image = logo, Dock = DockStyle.Fill });

         this.timer_ = new Timer { Interval = displayTime };
         this.timer_.Tick += this.Timer_Tick;
         this.Shown += (sender, e) => this.timer_.Start();
      }

      private void Timer_Tick(object sender, EventArgs e)
      {
         this.timer_.Stop();

         CharacterDesigner characterDesigner = new CharacterDesigner();

         Rectangle screen = Screen.PrimaryScreen.WorkingArea;
         // A 1920-pixel-wide working area and a 1000-pixel-wide form put the left edge 460 pixels
         // in; Math.Max keeps a form larger than the area at its left or top edge.
         characterDesigner.Bounds = new Rectangle(screen.Left + Math.Max(0, (screen.Width - CharacterDesigner.FormWidth) / 2),
                                                  screen.Top + Math.Max(0, (screen.Height - CharacterDesigner.FormHeight) / 2),
                                                  CharacterDesigner.FormWidth,
                                                  CharacterDesigner.FormHeight);
         characterDesigner.Show();

         this.Hide();
      }
   }
}
