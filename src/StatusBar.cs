/*
 * Builds a status strip with a stretching status label on the left and, aligned right, a progress
 * label, a progress bar and a fixed-width percentage label. Callers drive it through properties
 * whose setters change the item and then call Update, so the strip repaints at once. The progress
 * setters check the items for null because Dispose nulls them. ProgressStyle and ProgressVisible
 * both decide whether the percentage label is shown, and it stays hidden while the bar is in
 * Marquee style.
 */
#region

using System.Drawing;
using System.Windows.Forms;

#endregion

namespace Rexifer
{
    /// <summary>
    /// Контролл строки состояния программы
    /// </summary>
    internal class StatusBar : StatusStrip
    {
        /// <summary>
        /// This strip creates and owns these four items and disposes them itself in Dispose.
        /// </summary>
        private ToolStripStatusLabel _labStatus = new ToolStripStatusLabel(string.Empty);
        private ToolStripStatusLabel _labProgressStatus = new ToolStripStatusLabel(string.Empty);
        private ToolStripProgressBar _prgProgress = new ToolStripProgressBar();
        private ToolStripStatusLabel _labProgressValue = new ToolStripStatusLabel(string.Empty);

        /// <summary>
        /// Контструктор класса
        /// </summary>
        public StatusBar()
        {
            // labStatus
            _labStatus.TextAlign = ContentAlignment.MiddleLeft;
            _labStatus.Spring = true; // Для растяжения всех строк относительно прогрессбара
            //
            // labProgressStatus
            _labProgressStatus.Alignment = ToolStripItemAlignment.Right;
            _labProgressStatus.TextAlign = ContentAlignment.MiddleRight;
            //
            // pbBar
            _prgProgress.Alignment = ToolStripItemAlignment.Right;
            _prgProgress.MarqueeAnimationSpeed = 30;
            //
            // labProgressValue
            _labProgressValue.AutoSize = false;
            // AutoSize is off so that this Size is used. The width is fixed at 40 and the height
            // is taken from the strip's height when it is built.
            _labProgressValue.Size = new Size(40, this.Height);
            _labProgressValue.Alignment = ToolStripItemAlignment.Right;
            _labProgressValue.TextAlign = ContentAlignment.MiddleRight;
            //
            // BarStatus
            BarStatus = StatusBarStatus.ListView;
            //
            // ProgressVisible
            ProgressVisible = false;
            //
            this.Items.AddRange(new ToolStripItem[]
                                  {
                                      _labStatus, 
                                      _labProgressStatus, 
                                      _prgProgress, 
                                      _labProgressValue
                                  });
        }

        /// <summary>
        /// Освобождение ресурсов
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Очищаем ресурсы
            if (disposing)
            {
                // After disposal the fields are set to null, so the null checks in the progress
                // setters turn later calls into no-ops.
                _labProgressStatus.Dispose();
                _labStatus.Dispose();
                _prgProgress.Dispose();
                _labProgressValue.Dispose();
                _labProgressStatus = null;
                _labStatus = null;
                _prgProgress = null;
                _labProgressValue = null;
            }
            base.Dispose(disposing);
        }

        #region Поля класса

        /// <summary>
        /// Нижнее статусные полосы программы
        /// </summary>
        public StatusBarStatus BarStatus { get; set; }

        /// <summary>
        /// Лейбл состояний программы
        /// </summary>
        public string Status
        {
            get { return _labStatus.Text; }
            set
            {
                _labStatus.Text = value;
                // Control.Update repaints invalidated areas at once, so the new text appears even
                // if the UI thread is busy and not yet back in its message loop.
                Update();
            }
        }

        /// <summary>
        /// Стиль прогресс-баара
        /// </summary>
        public ProgressBarStyle ProgressStyle
        {
            // Falls back to Blocks once the bar has been disposed.
            get { return _prgProgress != null ? _prgProgress.Style : ProgressBarStyle.Blocks; }
            set
            {
                if (_labProgressValue != null && _prgProgress != null)
                {
                    // Blocks shows the percentage label. Marquee resets the value to 0 and hides
                    // the label. Continuous leaves the label's visibility unchanged.
                    if (value == ProgressBarStyle.Blocks)
                        _labProgressValue.Visible = true;
                    else if (value == ProgressBarStyle.Marquee)
                    {
                        _prgProgress.Value = 0;
                        _labProgressValue.Visible = false;
                    }
                    
                    _prgProgress.Style = value;

                    Update();
                }

            }
        }

        /// <summary>
        /// Лейбл прогресса выполнения действия
        /// </summary>
        public string ProgressStatus
        {
            set
            {
                if (_labProgressStatus != null)
                {
                    _labProgressStatus.Text = value;
                    Update();
                }
            }
        }

        /// <summary>
        /// Значение прогресса выполнения действия
        /// </summary>
        public int ProgressValue
        {
            set
            {
                if (_prgProgress != null && _labProgressValue != null)
                {
                    // This assignment comes first, so a value outside the bar's Minimum..Maximum
                    // (0..100 by default) throws before the label text changes.
                    _prgProgress.Value = value;
                    // For example, 45 is shown as "45%".
                    _labProgressValue.Text = value + "%";
                    Update();
                }
            }
        }

        /// <summary>
        /// Видимость полосы прогресса
        /// </summary>
        public bool ProgressVisible
        {
            set
            {
                if (_labProgressStatus != null && _prgProgress != null && _labProgressValue != null)
                {
                    // All three toggle together, but the percentage stays hidden in Marquee style,
                    // as ProgressStyle hides it.
                    _labProgressStatus.Visible = value;
                    _prgProgress.Visible = value;
                    _labProgressValue.Visible = value && _prgProgress.Style != ProgressBarStyle.Marquee;
                    Update();
                }
            }
        }
        #endregion Поля класса
    }
}
