using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Rexifer
{
	public partial class OptionDivide : Option
	{
		private GroupBox gbCompare;
		
		private Button btnCompareDelete;
		private Label label2;
		private Button btnCompareChange;
		private Button btnCompareDown;
		private Label label4;
		private Button btnCompareUp;
		private Label label3;
		private Button btnCompareAdd;
		private Label label1;
		private DataGridView dgvCompare;
		private ComboBox cbTarget;
		private CompareInput cpInput;
		private ComboBox cbCompare;
		private Button btnSelectMoveDirectory;
		private AutoSelectTextBox tbMoveDirectory;

		private void InitializeComponent()
		{
			this.gbCompare = new GroupBox();
			this.tbMoveDirectory = new AutoSelectTextBox();
			this.btnCompareDelete = new Button();
			this.label2 = new Label();
			this.btnCompareChange = new Button();
			this.btnCompareDown = new Button();
			this.label4 = new Label();
			this.btnCompareUp = new Button();
			this.label3 = new Label();
			this.btnCompareAdd = new Button();
			this.label1 = new Label();
			this.dgvCompare = new DataGridView();
			this.cbTarget = new ComboBox();
			this.cpInput = new CompareInput();
			this.cbCompare = new ComboBox();
			this.btnSelectMoveDirectory = new Button();
			this.gbCompare.SuspendLayout();
			((ISupportInitialize)this.dgvCompare).BeginInit();
			this.SuspendLayout();
			// 
			// gbCompare
			// 
			this.gbCompare.Controls.Add(this.tbMoveDirectory);
			this.gbCompare.Controls.Add(this.btnCompareDelete);
			this.gbCompare.Controls.Add(this.label2);
			this.gbCompare.Controls.Add(this.btnCompareChange);
			this.gbCompare.Controls.Add(this.btnCompareDown);
			this.gbCompare.Controls.Add(this.label4);
			this.gbCompare.Controls.Add(this.btnCompareUp);
			this.gbCompare.Controls.Add(this.label3);
			this.gbCompare.Controls.Add(this.btnCompareAdd);
			this.gbCompare.Controls.Add(this.label1);
			this.gbCompare.Controls.Add(this.dgvCompare);
			this.gbCompare.Controls.Add(this.cbTarget);
			this.gbCompare.Controls.Add(this.cpInput);
			this.gbCompare.Controls.Add(this.cbCompare);
			this.gbCompare.Controls.Add(this.btnSelectMoveDirectory);
			this.gbCompare.Location = new Point(3, 0);
			this.gbCompare.Margin = new Padding(3, 10, 3, 3);
			this.gbCompare.Name = "gbCompare";
			this.gbCompare.Size = new Size(504, 508);
			this.gbCompare.TabIndex = 20;
			this.gbCompare.TabStop = false;
			this.gbCompare.Text = "振り分け設定";
			// 
			// tbMoveDirectory
			// 
			this.tbMoveDirectory.Location = new Point(37, 134);
			this.tbMoveDirectory.Name = "tbMoveDirectory";
			this.tbMoveDirectory.Size = new Size(390, 19);
			this.tbMoveDirectory.TabIndex = 8;
			this.tbMoveDirectory.TextChanged += new EventHandler(this.tbMoveDirectory_TextChanged);
			// 
			// btnCompareDelete
			// 
			this.btnCompareDelete.Location = new Point(423, 172);
			this.btnCompareDelete.Name = "btnCompareDelete";
			this.btnCompareDelete.Size = new Size(75, 23);
			this.btnCompareDelete.TabIndex = 14;
			this.btnCompareDelete.Text = "削除";
			this.btnCompareDelete.UseVisualStyleBackColor = true;
			this.btnCompareDelete.Click += new EventHandler(this.btnCompareDelete_Click);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new Point(214, 26);
			this.label2.Name = "label2";
			this.label2.Size = new Size(53, 12);
			this.label2.TabIndex = 2;
			this.label2.Text = "比較条件";
			// 
			// btnCompareChange
			// 
			this.btnCompareChange.Location = new Point(342, 172);
			this.btnCompareChange.Name = "btnCompareChange";
			this.btnCompareChange.Size = new Size(75, 23);
			this.btnCompareChange.TabIndex = 13;
			this.btnCompareChange.Text = "変更";
			this.btnCompareChange.UseVisualStyleBackColor = true;
			this.btnCompareChange.Click += new EventHandler(this.btnCompareChange_Click);
			// 
			// btnCompareDown
			// 
			this.btnCompareDown.Location = new Point(40, 172);
			this.btnCompareDown.Name = "btnCompareDown";
			this.btnCompareDown.Size = new Size(27, 23);
			this.btnCompareDown.TabIndex = 11;
			this.btnCompareDown.Text = "▼";
			this.btnCompareDown.UseVisualStyleBackColor = true;
			this.btnCompareDown.Click += new EventHandler(this.btnCompareDown_Click);
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new Point(15, 117);
			this.label4.Name = "label4";
			this.label4.Size = new Size(76, 12);
			this.label4.TabIndex = 7;
			this.label4.Text = "移動先フォルダ";
			// 
			// btnCompareUp
			// 
			this.btnCompareUp.Location = new Point(7, 172);
			this.btnCompareUp.Name = "btnCompareUp";
			this.btnCompareUp.Size = new Size(27, 23);
			this.btnCompareUp.TabIndex = 10;
			this.btnCompareUp.Text = "▲";
			this.btnCompareUp.UseVisualStyleBackColor = true;
			this.btnCompareUp.Click += new EventHandler(this.btnCompareUp_Click);
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new Point(15, 68);
			this.label3.Name = "label3";
			this.label3.Size = new Size(57, 12);
			this.label3.TabIndex = 4;
			this.label3.Text = "比較データ";
			// 
			// btnCompareAdd
			// 
			this.btnCompareAdd.Location = new Point(261, 172);
			this.btnCompareAdd.Name = "btnCompareAdd";
			this.btnCompareAdd.Size = new Size(75, 23);
			this.btnCompareAdd.TabIndex = 12;
			this.btnCompareAdd.Text = "追加";
			this.btnCompareAdd.UseVisualStyleBackColor = true;
			this.btnCompareAdd.Click += new EventHandler(this.btnCompareAdd_Click);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new Point(15, 26);
			this.label1.Name = "label1";
			this.label1.Size = new Size(53, 12);
			this.label1.TabIndex = 0;
			this.label1.Text = "比較対象";
			// 
			// dgvCompare
			// 
			this.dgvCompare.AllowUserToAddRows = false;
			this.dgvCompare.AllowUserToDeleteRows = false;
			this.dgvCompare.AllowUserToResizeRows = false;
			this.dgvCompare.BackgroundColor = Color.White;
			this.dgvCompare.BorderStyle = BorderStyle.Fixed3D;
			this.dgvCompare.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dgvCompare.Location = new Point(7, 201);
			this.dgvCompare.MultiSelect = false;
			this.dgvCompare.Name = "dgvCompare";
			this.dgvCompare.ReadOnly = true;
			this.dgvCompare.RowHeadersVisible = false;
			this.dgvCompare.RowTemplate.Height = 21;
			this.dgvCompare.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			this.dgvCompare.Size = new Size(491, 300);
			this.dgvCompare.TabIndex = 0;
			this.dgvCompare.SelectionChanged += new EventHandler(this.dgvCompare_SelectionChanged);
			// 
			// cbTarget
			// 
			this.cbTarget.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cbTarget.Location = new Point(37, 41);
			this.cbTarget.Name = "cbTarget";
			this.cbTarget.Size = new Size(170, 20);
			this.cbTarget.TabIndex = 1;
			this.cbTarget.SelectedIndexChanged += new EventHandler(this.cbTarget_SelectedIndexChanged);
			// 
			// cpInput
			// 
			this.cpInput.AutoSize = true;
			this.cpInput.ErrorMessage = null;
			this.cpInput.Location = new Point(37, 83);
			this.cpInput.Name = "cpInput";
			this.cpInput.Size = new Size(418, 31);
			this.cpInput.TabIndex = 6;
			// 
			// cbCompare
			// 
			this.cbCompare.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cbCompare.Location = new Point(236, 41);
			this.cbCompare.Name = "cbCompare";
			this.cbCompare.Size = new Size(172, 20);
			this.cbCompare.TabIndex = 3;
			this.cbCompare.SelectedIndexChanged += new EventHandler(this.cbCompare_SelectedIndexChanged);
			// 
			// btnSelectMoveDirectory
			// 
			this.btnSelectMoveDirectory.Location = new Point(433, 132);
			this.btnSelectMoveDirectory.Name = "btnSelectMoveDirectory";
			this.btnSelectMoveDirectory.Size = new Size(55, 23);
			this.btnSelectMoveDirectory.TabIndex = 9;
			this.btnSelectMoveDirectory.Text = "参照";
			this.btnSelectMoveDirectory.UseVisualStyleBackColor = true;
			this.btnSelectMoveDirectory.Click += new EventHandler(this.btnSelectMoveDirectory_Click);
			// 
			// OptionDivide
			// 
			this.AutoScaleDimensions = new SizeF(6F, 12F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.gbCompare);
			this.Name = "OptionDivide";
			this.Size = new Size(510, 510);
			this.gbCompare.ResumeLayout(false);
			this.gbCompare.PerformLayout();
			((ISupportInitialize)this.dgvCompare).EndInit();
			this.ResumeLayout(false);
		}
	}
}
