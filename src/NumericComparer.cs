using System.Windows.Forms;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Rexifer
{
	/// <summary>
	/// NumericComparer クラスは、IComparer インターフェイスを実装し、
	/// 通常のasc IIベースではなく数値に基づいて文字列比較する。
	/// </summary>
	public class NumericComparer : IComparer<string>
	{
		// 外部メソッド シグニチャ
		//  リターン値が負なら左辺が右辺より小さい
		//  リターン値が零なら左辺と右辺が等しい
		//  リターン値が正なら左辺が右辺より大きい
		[DllImport("shlwapi.dll", CharSet=CharSet.Unicode, SetLastError=false)]
		public static extern int StrCmpLogicalW(string x, string y);
		
		// IComparerインターフェイスのメソッド CompareToのオーバーライド インプリメント 
		// 宣言しているのが List<string> なので x も string に合わせた 
		public int Compare(string x, string y)
		{	// 先のシグニチャを呼出し
			return StrCmpLogicalW(x, y);
		}
	}
}
