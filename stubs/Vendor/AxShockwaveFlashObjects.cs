// Stand-in for the Shockwave Flash player ActiveX control (AxShockwaveFlashObjects.AxShockwaveFlash)
// that the intro window hosts. It plays nothing: it checks that the movie file exists, shows the
// movie's file name, and a click ends the movie with the FSCommand "quit".
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace AxShockwaveFlashObjects
{
    public class _IShockwaveFlashEvents_FSCommandEvent
    {
        public string command;
        public string args;

        public _IShockwaveFlashEvents_FSCommandEvent(string command, string args)
        {
            this.command = command;
            this.args = args;
        }
    }

    public delegate void _IShockwaveFlashEvents_FSCommandEventHandler(object sender, _IShockwaveFlashEvents_FSCommandEvent e);

    public class AxShockwaveFlash : Control, ISupportInitialize
    {
        private string movie = "";

        public event _IShockwaveFlashEvents_FSCommandEventHandler FSCommand;

        // Throws FileNotFoundException for a missing movie, as a player that cannot play it.
        public void LoadMovie(int layer, string url)
        {
            if (!File.Exists(url))
                throw new FileNotFoundException("Cannot play the movie", url);
            movie = url;
            Invalidate();
        }

        public void Play()
        {
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.Clear(Color.Black);
            using (StringFormat center = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center })
                e.Graphics.DrawString(Path.GetFileName(movie) + "\n(click to continue)", Font, Brushes.White, ClientRectangle, center);
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            if (FSCommand != null)
                FSCommand(this, new _IShockwaveFlashEvents_FSCommandEvent("quit", ""));
        }

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }
}
