namespace Rexifer.Properties {
    using System;
    
    
    /// <summary>
    ///   ローカライズされた文字列などを検索するための、厳密に型指定されたリソース クラスです。
    /// </summary>
    // このクラスは StronglyTypedResourceBuilder クラスが ResGen
    // または Visual Studio のようなツールを使用して自動生成されました。
    // メンバーを追加または削除するには、.ResX ファイルを編集して、/str オプションを指定して
    // ResGen を実行し直すか、または VS プロジェクトをビルドし直します。
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   このクラスで使用されているキャッシュされた ResourceManager インスタンスを返します。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Rexifer.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   厳密に型指定されたこのリソース クラスを使用して、すべての リソース検索に対する
        ///   現在のスレッドの CurrentUICulture プロパティをオーバーライドします。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   log.txt に類似したローカライズされた文字列を検索します。
        /// </summary>
        internal static string DebugFileName {
            get {
                return ResourceManager.GetString("DebugFileName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   *.jpg;*.jpeg;*.gif;*.png;*.tif;*.tiff;*.bmp;*.mp4;*.m4v;*.wmv;*.avi;*.mpg;*.mpeg;*.mkv;*.m4a;*.aac;*.mp3;*.wma;*.wav;*.flac;*.oga に類似したローカライズされた文字列を検索します。
        /// </summary>
        internal static string ExtentionAll {
            get {
                return ResourceManager.GetString("ExtentionAll", resourceCulture);
            }
        }
        
        /// <summary>
        ///   *.m4a;*.aac;*.mp3;*.wma;*.wav;*.flac;*.oga に類似したローカライズされた文字列を検索します。
        /// </summary>
        internal static string ExtentionAudio {
            get {
                return ResourceManager.GetString("ExtentionAudio", resourceCulture);
            }
        }
        
        /// <summary>
        ///   *.jpg;*.jpeg;*.gif;*.png;*.tif;*.tiff;*.bmp に類似したローカライズされた文字列を検索します。
        /// </summary>
        internal static string ExtentionImage {
            get {
                return ResourceManager.GetString("ExtentionImage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   *.mp4;*.m4v;*.wmv;*.avi;*.mpg;*.mpeg;*.mkv に類似したローカライズされた文字列を検索します。
        /// </summary>
        internal static string ExtentionMovie {
            get {
                return ResourceManager.GetString("ExtentionMovie", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Rexifer.chm に類似したローカライズされた文字列を検索します。
        /// </summary>
        internal static string HelpFileName {
            get {
                return ResourceManager.GetString("HelpFileName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.Byte[] に類似した型 System.Icon のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon icon_app_16_128 {
            get {
                object obj = ResourceManager.GetObject("icon_app_16_128", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   System.Byte[] に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap image_app_48 {
            get {
                object obj = ResourceManager.GetObject("image_app_48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Byte[] に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap image_cancel_32 {
            get {
                object obj = ResourceManager.GetObject("image_cancel_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Byte[] に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap image_directory_24 {
            get {
                object obj = ResourceManager.GetObject("image_directory_24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Byte[] に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap image_file_24 {
            get {
                object obj = ResourceManager.GetObject("image_file_24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Byte[] に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap image_filelist_32 {
            get {
                object obj = ResourceManager.GetObject("image_filelist_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Byte[] に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap image_help_16 {
            get {
                object obj = ResourceManager.GetObject("image_help_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Byte[] に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap image_help_24 {
            get {
                object obj = ResourceManager.GetObject("image_help_24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Byte[] に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap image_parent_16 {
            get {
                object obj = ResourceManager.GetObject("image_parent_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Byte[] に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap image_parent_24 {
            get {
                object obj = ResourceManager.GetObject("image_parent_24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Byte[] に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap image_reload_16 {
            get {
                object obj = ResourceManager.GetObject("image_reload_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Byte[] に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap image_reload_32 {
            get {
                object obj = ResourceManager.GetObject("image_reload_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Byte[] に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap image_rename_32 {
            get {
                object obj = ResourceManager.GetObject("image_rename_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Byte[] に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap image_settings_16 {
            get {
                object obj = ResourceManager.GetObject("image_settings_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Byte[] に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap image_update_16 {
            get {
                object obj = ResourceManager.GetObject("image_update_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   .log に類似したローカライズされた文字列を検索します。
        /// </summary>
        internal static string LogFileName {
            get {
                return ResourceManager.GetString("LogFileName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   .settings に類似したローカライズされた文字列を検索します。
        /// </summary>
        internal static string SettingFileName {
            get {
                return ResourceManager.GetString("SettingFileName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   history.log に類似したローカライズされた文字列を検索します。
        /// </summary>
        internal static string ShortcutFileName {
            get {
                return ResourceManager.GetString("ShortcutFileName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   undo.dll に類似したローカライズされた文字列を検索します。
        /// </summary>
        internal static string UndoInfoFileName {
            get {
                return ResourceManager.GetString("UndoInfoFileName", resourceCulture);
            }
        }
        
        internal static string UrlSoftwarePage {
            get {
                return ResourceManager.GetString("UrlSoftwarePage", resourceCulture);
            }
        }
        
        internal static string UrlSupportBBS {
            get {
                return ResourceManager.GetString("UrlSupportBBS", resourceCulture);
            }
        }
        
        internal static string UrlUpdateCheck {
            get {
                return ResourceManager.GetString("UrlUpdateCheck", resourceCulture);
            }
        }
    }
}
