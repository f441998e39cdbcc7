using System;
using System.Windows.Forms;

namespace Rexifer
{
    /// <summary>
    /// オプションフォーム内画面
    /// </summary>
    public class Option : UserControl
    {
        /// <summary>
        /// ステータス変更時
        /// </summary>
        public EventHandler<EventArgs> StatusChanged { get; set; }

        /// <summary>
        /// The base page does nothing. Each option page overrides the virtual members it needs.
        /// </summary>
        public Option()
        {
        }

        /// <summary>
        /// 設定を初期化する
        /// </summary>
        public virtual void LoadSettings(Settings settings)
        {
        }

        /// <summary>
        /// 設定をメモリ上に保存する
        /// </summary>
        public virtual void SaveSettings(Settings settings)
        {
        }

        /// <summary>
        /// 妥当な設定がされているか調べる
        /// </summary>
        public virtual string CheckSettings()
        {
            // The base implementation returns an empty string. Derived pages return their own
            // message from their override.
            return string.Empty;
        }

        /// <summary>
        /// コントロールの初期化を行う
        /// </summary>
        protected virtual void initializeControl()
        {
        }
    }
}
