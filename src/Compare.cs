/*
 * Defines the filter conditions that test one read value against one or two user-set bounds.
 * Compare holds the label, the CompareType tag and the bounds Value1 and Value2, and each subclass
 * fixes its label and tag in its constructor and overrides TryCompare. The ordering tests require
 * the value and the bound to have the same runtime type before calling IComparable.CompareTo, and
 * return false otherwise. The equality tests rely on object.Equals, so a boxed ushort 5 never
 * equals a boxed int 5. The value passed in must be non-null, and the ordering and substring tests
 * also call GetType on Value1, so it must be set first.
 */
using System;

namespace Rexifer
{
    /// <summary>
    /// 比較
    /// </summary>
    public class Compare
    {
        /// <summary>
        /// 名前
        /// </summary>
        public string Name = string.Empty;
        /// <summary>
        /// 入力エリア数
        /// </summary>
        public int InputAreaNum = 1;
        /// <summary>
        /// 値１
        /// </summary>
        public object Value1 = null;
        /// <summary>
        /// 値２
        /// </summary>
        public object Value2 = null;

        /// <summary>
        /// 比較の種類
        /// </summary>
        public CompareType Type { get; set; }

        /// <summary>
        /// 判定する
        /// </summary>
        /// <param name="value">値</param>
        /// <returns>判定結果</returns>
        public virtual bool TryCompare(object value) { return false; }

        /// <summary>
        /// コピーする
        /// </summary>
        /// <param name="cp">コピー先</param>
        public void CopyTo(Compare cp)
        {
            // Copies the label, tag and both bounds into cp. InputAreaNum is not copied, so cp
            // keeps the count set by its own constructor, which matters when cp is a different
            // subclass.
            cp.Name = this.Name;
            cp.Type = this.Type;
            cp.Value1 = this.Value1;
            cp.Value2 = this.Value2;
        }

        /// <summary>
        /// 文字列に変換する
        /// </summary>
        /// <returns>文字列</returns>
        public override string ToString()
        {
            // Returning the label lets a list of Compare objects show readable text wherever it is
            // rendered through ToString.
            return Name;
        }
    }

    /// <summary>
    /// 比較：値と等しい
    /// </summary>
    public class Equal : Compare
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public Equal()
        {
            Name = "次の値と等しい";
            Type = CompareType.Equal;
        }
        /// <summary>
        /// 判定する
        /// </summary>
        /// <param name="value">値</param>
        /// <returns>判定結果</returns>
        public override bool TryCompare(object value)
        {
            // Boxed values compare by runtime type and content: a ushort 100 equals Value1 only if
            // Value1 is also a ushort 100. For strings this is an exact, case-sensitive match.
            return value.Equals(Value1);
        }
    }

    /// <summary>
    /// 比較：値と等しくない
    /// </summary>
    public class NotEqual : Compare
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public NotEqual()
        {
            Name = "次の値と異なる";
            Type = CompareType.NotEqual;
        }
        /// <summary>
        /// 判定する
        /// </summary>
        /// <param name="value">値</param>
        /// <returns>判定結果</returns>
        public override bool TryCompare(object value)
        {
            // This is the exact negation of Equal, so a value whose runtime type differs from
            // Value1 counts as not equal and yields true.
            return !value.Equals(Value1);
        }
    }

    /// <summary>
    /// 比較：値以上
    /// </summary>
    public class GreaterEqual : Compare
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public GreaterEqual()
        {
            Name = "次の値以上";
            Type = CompareType.GreaterEqual;
        }
        /// <summary>
        /// 判定する
        /// </summary>
        /// <param name="value">値</param>
        /// <returns>判定結果</returns>
        public override bool TryCompare(object value)
        {
            bool ret = false;

            // 値のタイプが違うならfalse
            if (value.GetType() != Value1.GetType())
            {
                return ret;
            }

            // The type check above guarantees that CompareTo receives a bound of the same type.
            // Primitive CompareTo implementations throw ArgumentException for a mismatched type,
            // which this check avoids.
            IComparable comp = value as IComparable;
            // This is an inclusive bound. For doubles, value 2.8 against Value1 2.0 gives a
            // positive result and value 2.0 gives zero, and both return true.
            if (comp.CompareTo(Value1) >= 0)
            {
                ret = true;
            }

            return ret;
        }
    }

    /// <summary>
    /// 比較：値以下
    /// </summary>
    public class LessEqual : Compare
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public LessEqual()
        {
            Name = "次の値以下";
            Type = CompareType.LessEqual;
        }
        /// <summary>
        /// 判定する
        /// </summary>
        /// <param name="value">値</param>
        /// <returns>判定結果</returns>
        public override bool TryCompare(object value)
        {
            bool ret = false;

            // 値のタイプが違うならfalse
            if (value.GetType() != Value1.GetType())
            {
                return ret;
            }

            IComparable comp = value as IComparable;
            // This is an inclusive upper bound. With Value1 set to 1/60 as a double, 1/125 gives a
            // negative result and returns true, while 1/30 gives a positive result and returns
            // false.
            if (comp.CompareTo(Value1) <= 0)
            {
                ret = true;
            }

            return ret;
        }
    }

    /// <summary>
    /// 比較：値より上
    /// </summary>
    public class Greater : Compare
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public Greater()
        {
            Name = "次の値より上";
            Type = CompareType.Greater;
        }
        /// <summary>
        /// 判定する
        /// </summary>
        /// <param name="value">値</param>
        /// <returns>判定結果</returns>
        public override bool TryCompare(object value)
        {
            bool ret = false;

            // 値のタイプが違うならfalse
            if (value.GetType() != Value1.GetType())
            {
                return ret;
            }

            IComparable comp = value as IComparable;
            // This is a strict bound: a value equal to Value1 gives zero from CompareTo and stays
            // false.
            if (comp.CompareTo(Value1) > 0)
            {
                ret = true;
            }

            return ret;
        }
    }

    /// <summary>
    /// 比較：値より下
    /// </summary>
    public class Less : Compare
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public Less()
        {
            Name = "次の値より下";
            Type = CompareType.Less;
        }
        /// <summary>
        /// 判定する
        /// </summary>
        /// <param name="value">値</param>
        /// <returns>判定結果</returns>
        public override bool TryCompare(object value)
        {
            bool ret = false;

            // 値のタイプが違うならfalse
            if (value.GetType() != Value1.GetType())
            {
                return ret;
            }

            IComparable comp = value as IComparable;
            // This is a strict bound, the mirror of Greater, so equal values return false.
            if (comp.CompareTo(Value1) < 0)
            {
                ret = true;
            }

            return ret;
        }
    }

    /// <summary>
    /// 比較：値の範囲内
    /// </summary>
    public class InRange : Compare
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public InRange()
        {
            Name = "次の値の範囲内";
            Type = CompareType.InRange;
            // Two bounds are entered for this kind, so InputAreaNum is raised from the default of
            // 1.
            InputAreaNum = 2;
        }
        /// <summary>
        /// 判定する
        /// </summary>
        /// <param name="value">値</param>
        /// <returns>判定結果</returns>
        public override bool TryCompare(object value)
        {
            bool ret = false;

            // 値のタイプが違うならfalse
            if ((value.GetType() != Value1.GetType()) && (value.GetType() != Value2.GetType()))
            {
                return ret;
            }

            IComparable comp = value as IComparable;
            // Both ends are inclusive, and Value1 is treated as the lower bound. With 100 and 400,
            // a value of 100 or 400 returns true and 401 returns false. If Value1 is greater than
            // Value2, no value can satisfy both tests.
            if ((comp.CompareTo(Value1) >= 0) && (comp.CompareTo(Value2) <= 0))
            {
                ret = true;
            }

            return ret;
        }
    }

    /// <summary>
    /// 比較：値の範囲外
    /// </summary>
    public class OutRange : Compare
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public OutRange()
        {
            Name = "次の値の範囲外";
            Type = CompareType.OutRange;
            // Like InRange, this kind needs two bounds.
            InputAreaNum = 2;
        }
        /// <summary>
        /// 判定する
        /// </summary>
        /// <param name="value">値</param>
        /// <returns>判定結果</returns>
        public override bool TryCompare(object value)
        {
            bool ret = false;

            // 値のタイプが違うならfalse
            if ((value.GetType() != Value1.GetType()) && (value.GetType() != Value2.GetType()))
            {
                return ret;
            }

            IComparable comp = value as IComparable;
            // For the compared part, this is the exact complement of InRange: with bounds 100 and
            // 400, the values 99 and 401 return true while 100 and 400 return false. If Value1
            // exceeds Value2, every value passes one side.
            if ((comp.CompareTo(Value1) < 0) || (comp.CompareTo(Value2) > 0))
            {
                ret = true;
            }

            return ret;
        }
    }

    /// <summary>
    /// 比較：値が含まれる
    /// </summary>
    public class Include : Compare
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public Include()
        {
            Name = "次の値が含まれる";
            Type = CompareType.Include;
        }
        /// <summary>
        /// 判定する
        /// </summary>
        /// <param name="value">値</param>
        /// <returns>判定結果</returns>
        public override bool TryCompare(object value)
        {
            bool ret = false;

            // 値のタイプが違うならfalse
            if ((value.GetType() != typeof(string)) || (Value1.GetType() != typeof(string)))
            {
                return ret;
            }

            // Only string inputs reach this point, so ToString returns the strings unchanged.
            // IndexOf with a string argument uses the current culture and is case-sensitive, so
            // "ABC" contains "B" but not "b".
            string str = value.ToString();
            string val1 = Value1.ToString();
            ret = (str.IndexOf(val1) >= 0);

            return ret;
        }
    }

    /// <summary>
    /// 比較：値が含まれない
    /// </summary>
    public class Exclude : Compare
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public Exclude()
        {
            Name = "次の値が含まれない";
            Type = CompareType.Exclude;
        }
        /// <summary>
        /// 判定する
        /// </summary>
        /// <param name="value">値</param>
        /// <returns>判定結果</returns>
        public override bool TryCompare(object value)
        {
            bool ret = false;

            // 値のタイプが違うならfalse
            if ((value.GetType() != typeof(string)) || (Value1.GetType() != typeof(string)))
            {
                return ret;
            }

            string str = value.ToString();
            string val1 = Value1.ToString();
            // This negates the Include result for string inputs. Non-string input returns false
            // from both Include and Exclude.
            ret = (str.IndexOf(val1) < 0);

            return ret;
        }
    }
}
