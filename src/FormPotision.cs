/*
 * Stores a form's position and size in public fields: SavePotision copies them from a form, and
 * LoadPotision writes them back, first moving the stored position so that it falls within the
 * screen area.
 */
#region

using System.Windows.Forms;

#endregion

namespace Rexifer
{
    public class FormPotision
    {
        #region Поля класса

        public int Top = 0; // Верхняя позиция
        public int Left = 0; // Левая позиция
        public int Width = 800; // Ширина
        public int Height = 600; // Высота

        #endregion

        #region Public_voids

        public void LoadPotision(Form frm)
        {
            var top = Top;
            var left = Left;
            var height = 0;
            var width = 0;
            var yPos = -1;
            var xPos = -1;

            // A screen adds its height only when its Bounds.Y is greater than the largest Y
            // counted so far, and its width likewise by X. So two 1920x1080 screens side by side
            // at Y 0 give width 3840 but height 1080.
            foreach (var s in Screen.AllScreens)
            {
                if (s.Bounds.Y > yPos)
                {
                    height += s.Bounds.Height;
                    yPos = s.Bounds.Y;
                }

                if (s.Bounds.X > xPos)
                {
                    width += s.Bounds.Width;
                    xPos = s.Bounds.X;
                }
            }

            // Example: screen 1920x1080, Top 1000 > 980, so top becomes 1080 - 600 = 480.
            if (Top > height - 100)
                top = height - Height;

            if (Left > width - 100)
                left = width - Width;

            if (Top + Height < 100)
                top = 0;

            if (Left + Width < 100)
                left = 0;

            frm.Top = top;
            frm.Left = left;
            frm.Width = Width;
            frm.Height = Height;
        }

        public void SavePotision(Form frm)
        {
            Top = frm.Top;
            Left = frm.Left;
            Width = frm.Width;
            Height = frm.Height;
        }

        #endregion
    }
}
