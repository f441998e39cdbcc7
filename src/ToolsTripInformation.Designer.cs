using System.Collections.Generic;
using System.Windows.Forms;

namespace Rexifer
{
	//--------------------------------------------------------------------------
	/// <summary>
	/// 【ツールストリップ：情報】クラス
	/// </summary>
	//--------------------------------------------------------------------------
	class ToolsTripInformation : ToolStrip
	{
		private ToolStripLabel labText = new ToolStripLabel( "情報：" );
		private ToolStripLabel labData = new ToolStripLabel( "何かしらの情報が表示される。" );

		//----------------------------------------------------------------------
		/// <summary>
		/// 初期化します。
		/// </summary>
		//----------------------------------------------------------------------
		public ToolsTripInformation()
		{
			initializeControl();
		}

		//----------------------------------------------------------------------
		/// <summary>
		/// 使用しているリソースを解放します。
		/// </summary>
		/// <param name="disposing">マネージド リソースが破棄される場合は true、破棄されない場合は false。</param>
		//----------------------------------------------------------------------
		protected override void Dispose( bool disposing )
		{
			if( disposing ) {
				for( int i = 0; i < Items.Count; i++ ) {
					Items[ i ].Dispose();
				}

				base.Dispose( disposing );
			}
		}

		//----------------------------------------------------------------------
		/// <summary>
		/// コントロールを初期化します。
		/// </summary>
		//----------------------------------------------------------------------
		private void initializeControl()
		{
			CanOverflow = false;
			GripStyle = ToolStripGripStyle.Hidden;

			Items.AddRange(
				new ToolStripItem[] { labText, labData }
			);
		}

		//----------------------------------------------------------------------
		/// <summary>
		/// 情報表示を行います。
		/// </summary>
		/// <param name="text">情報を示す</param>
		/// <param name="data">表示する情報</param>
		//----------------------------------------------------------------------
		public void SetInformation( string text, string data )
		{
			labText.Text = text;
			labData.Text = data;
		}
	}
}
