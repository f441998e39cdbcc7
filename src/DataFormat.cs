using System;
using System.Xml.Serialization;

namespace Rexifer
{
    /// <summary>
    /// コンボボックス選択用データ
    /// </summary>
    public class SelectData
    {
        /// <summary>
        /// 表示文字
        /// </summary>
        public string Text { get; set; }

        /// <summary>
        /// 値
        /// </summary>
        public object Value { get; set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="text"></param>
        /// <param name="value"></param>
        public SelectData(string text, object value)
        {
            Text = text;
            Value = value;
        }

        /// <summary>
        /// 文字列に変換する
        /// </summary>
        /// <returns>文字列</returns>
        public override string ToString()
        {
            // Keeps ToString from returning null, since a combo box displays items through this.
            if (string.IsNullOrEmpty(Text))
            {
                return string.Empty;
            }
            return Text;
        }
    }

    /// <summary>
    /// データ形式
    /// </summary>
    public class DataFormat
    {
        // 比較リスト
        public Compare[] Compares;

        /// <summary>
        /// データ形式
        /// </summary>
        public FormatType Type { get; set; }

        /// <summary>
        /// 選択するデータ
        /// </summary>
        public SelectData[] SelectData { get; set; }
    }

    /// <summary>
    /// データ形式：文字列
    /// </summary>
    public class DataString : DataFormat
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public DataString()
        {
            // 比較項目
            var eq = new Equal();           // 等しい
            // Strings offer only equality and substring tests. The ordering comparers need
            // IComparable on the same type and are not offered here.
            var neq = new NotEqual();       // 等しくない
            var inc = new Include();        // 含まれる
            var exc = new Exclude();        // 含まれない
            // 比較項目リスト
            Compares = new Compare[] { eq, neq, inc, exc };

            Type = FormatType.String;
        }

        /// <summary>
        /// 値
        /// </summary>
        public string Value { get; set; }
    }

    /// <summary>
    /// データ形式：2バイト符号なし整数
    /// </summary>
    public class DataUInt16 : DataFormat
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public DataUInt16()
        {
            // 比較項目
            var eq = new Equal();           // 等しい
            var neq = new NotEqual();       // 等しくない
            var ge = new GreaterEqual();    // 以上
            var le = new LessEqual();       // 以下
            var gt = new Greater();         // より上
            var lt = new Less();            // より下
            var ir = new InRange();         // 範囲内
            var or = new OutRange();        // 範囲外
            // 比較項目リスト
            Compares = new Compare[] { eq, neq, ge, le, lt, gt, ir, or };

            // Each instance builds its own Compare objects, so Value1 and Value2 set on one
            // format's comparers never leak into another.
            Type = FormatType.UInt16;
        }

        /// <summary>
        /// 値
        /// </summary>
        public UInt16 Value { get; set; }
    }

    /// <summary>
    /// データ形式：4バイト符号なし整数
    /// </summary>
    public class DataUInt32 : DataFormat
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public DataUInt32()
        {
            // 比較項目
            var eq = new Equal();           // 等しい
            var neq = new NotEqual();       // 等しくない
            var ge = new GreaterEqual();    // 以上
            var le = new LessEqual();       // 以下
            var gt = new Greater();         // より上
            var lt = new Less();            // より下
            var ir = new InRange();         // 範囲内
            var or = new OutRange();        // 範囲外
            // 比較項目リスト
            Compares = new Compare[] { eq, neq, ge, le, lt, gt, ir, or };

            Type = FormatType.UInt32;
        }

        /// <summary>
        /// 値
        /// </summary>
        public UInt32 Value { get; set; }
    }

    /// <summary>
    /// データ形式：倍精度浮動小数点数
    /// </summary>
    public class DataDouble : DataFormat
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public DataDouble()
        {
            // 比較項目
            var eq = new Equal();           // 等しい
            var neq = new NotEqual();       // 等しくない
            var ge = new GreaterEqual();    // 以上
            var le = new LessEqual();       // 以下
            var gt = new Greater();         // より上
            var lt = new Less();            // より下
            var ir = new InRange();         // 範囲内
            var or = new OutRange();        // 範囲外
            // 比較項目リスト
            Compares = new Compare[] { eq, neq, ge, le, lt, gt, ir, or };

            Type = FormatType.Double;
        }

        /// <summary>
        /// 値
        /// </summary>
        public double Value { get; set; }
    }

    /// <summary>
    /// データ形式：日付と時刻
    /// </summary>
    public class DataDateTime : DataFormat
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public DataDateTime()
        {
            // 比較項目
            var eq = new Equal();           // 等しい
            var neq = new NotEqual();       // 等しくない
            var ge = new GreaterEqual();    // 以上
            var le = new LessEqual();       // 以下
            var gt = new Greater();         // より上
            var lt = new Less();            // より下
            var ir = new InRange();         // 範囲内
            var or = new OutRange();        // 範囲外
            // 比較項目リスト
            Compares = new Compare[] { eq, neq, ge, le, lt, gt, ir, or };

            Type = FormatType.DateTime;
        }
        /// <summary>
        /// 値
        /// </summary>
        public DateTime Value { get; set; }
    }
}
