using System;
using System.Drawing;
using System.Windows.Forms;

namespace MandelbrotViwer
{
    partial class MainForm
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
			this.pictureBox = new System.Windows.Forms.PictureBox();
			this.textBoxXStart = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.textBoxXEnd = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.textBoxYStart = new System.Windows.Forms.TextBox();
			this.textBoxYEnd = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.buttonRedraw = new System.Windows.Forms.Button();
			this.label5 = new System.Windows.Forms.Label();
			this.textBoxRepeatMax = new System.Windows.Forms.TextBox();
			this.buttonInit = new System.Windows.Forms.Button();
			this.label6 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.comboBoxShapeType = new System.Windows.Forms.ComboBox();
			this.label8 = new System.Windows.Forms.Label();
			this.buttonColor1 = new System.Windows.Forms.Button();
			this.buttonColor3 = new System.Windows.Forms.Button();
			this.buttonColor2 = new System.Windows.Forms.Button();
			this.label9 = new System.Windows.Forms.Label();
			this.label10 = new System.Windows.Forms.Label();
			this.label11 = new System.Windows.Forms.Label();
			this.buttonColor4 = new System.Windows.Forms.Button();
			this.label12 = new System.Windows.Forms.Label();
			this.buttonCalcPlus = new System.Windows.Forms.Button();
			this.buttonCalcMinus = new System.Windows.Forms.Button();
			this.textBoxJuliaDefaultA = new System.Windows.Forms.TextBox();
			this.labelJuliaDefault = new System.Windows.Forms.Label();
			this.labelJuliaDefaultA = new System.Windows.Forms.Label();
			this.labelJuliaDefaultB = new System.Windows.Forms.Label();
			this.textBoxJuliaDefaultB = new System.Windows.Forms.TextBox();
			this.label13 = new System.Windows.Forms.Label();
			this.textBoxBase64Out = new System.Windows.Forms.TextBox();
			this.textBoxBase64In = new System.Windows.Forms.TextBox();
			this.label14 = new System.Windows.Forms.Label();
			this.label15 = new System.Windows.Forms.Label();
			this.buttonBase64Copy = new System.Windows.Forms.Button();
			this.buttonBase64Imp = new System.Windows.Forms.Button();
			this.label16 = new System.Windows.Forms.Label();
			this.comboBoxOutputImgSize = new System.Windows.Forms.ComboBox();
			this.label17 = new System.Windows.Forms.Label();
			this.buttonSaveImg = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox)).BeginInit();
			this.SuspendLayout();
			// 
			// pictureBox
			// 
			this.pictureBox.Location = new System.Drawing.Point(356, 12);
			this.pictureBox.Name = "pictureBox";
			this.pictureBox.Size = new System.Drawing.Size(640, 640);
			this.pictureBox.TabIndex = 0;
			this.pictureBox.TabStop = false;
			this.pictureBox.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pictureBox_MouseClick);
			// 
			// textBoxXStart
			// 
			this.textBoxXStart.Location = new System.Drawing.Point(12, 128);
			this.textBoxXStart.Name = "textBoxXStart";
			this.textBoxXStart.Size = new System.Drawing.Size(120, 19);
			this.textBoxXStart.TabIndex = 1;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(12, 113);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(36, 12);
			this.label1.TabIndex = 2;
			this.label1.Text = "X範囲";
			// 
			// textBoxXEnd
			// 
			this.textBoxXEnd.Location = new System.Drawing.Point(159, 128);
			this.textBoxXEnd.Name = "textBoxXEnd";
			this.textBoxXEnd.Size = new System.Drawing.Size(120, 19);
			this.textBoxXEnd.TabIndex = 1;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(12, 150);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(36, 12);
			this.label2.TabIndex = 2;
			this.label2.Text = "Y範囲";
			// 
			// textBoxYStart
			// 
			this.textBoxYStart.Location = new System.Drawing.Point(12, 165);
			this.textBoxYStart.Name = "textBoxYStart";
			this.textBoxYStart.Size = new System.Drawing.Size(120, 19);
			this.textBoxYStart.TabIndex = 1;
			// 
			// textBoxYEnd
			// 
			this.textBoxYEnd.Location = new System.Drawing.Point(159, 165);
			this.textBoxYEnd.Name = "textBoxYEnd";
			this.textBoxYEnd.Size = new System.Drawing.Size(120, 19);
			this.textBoxYEnd.TabIndex = 1;
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(140, 131);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(11, 12);
			this.label3.TabIndex = 2;
			this.label3.Text = "-";
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(140, 168);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(11, 12);
			this.label4.TabIndex = 2;
			this.label4.Text = "-";
			// 
			// buttonRedraw
			// 
			this.buttonRedraw.Location = new System.Drawing.Point(204, 313);
			this.buttonRedraw.Name = "buttonRedraw";
			this.buttonRedraw.Size = new System.Drawing.Size(75, 23);
			this.buttonRedraw.TabIndex = 3;
			this.buttonRedraw.Text = "再描画";
			this.buttonRedraw.UseVisualStyleBackColor = true;
			this.buttonRedraw.Click += new System.EventHandler(this.buttonRedraw_Click);
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(12, 187);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(77, 12);
			this.label5.TabIndex = 2;
			this.label5.Text = "最大反復回数";
			// 
			// textBoxRepeatMax
			// 
			this.textBoxRepeatMax.Location = new System.Drawing.Point(12, 202);
			this.textBoxRepeatMax.Name = "textBoxRepeatMax";
			this.textBoxRepeatMax.Size = new System.Drawing.Size(120, 19);
			this.textBoxRepeatMax.TabIndex = 1;
			// 
			// buttonInit
			// 
			this.buttonInit.Location = new System.Drawing.Point(12, 313);
			this.buttonInit.Name = "buttonInit";
			this.buttonInit.Size = new System.Drawing.Size(75, 23);
			this.buttonInit.TabIndex = 4;
			this.buttonInit.Text = "設定初期化";
			this.buttonInit.UseVisualStyleBackColor = true;
			this.buttonInit.Click += new System.EventHandler(this.buttonInit_Click);
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Font = new System.Drawing.Font("ＭＳ ゴシック", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.label6.Location = new System.Drawing.Point(9, 12);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(76, 16);
			this.label6.TabIndex = 5;
			this.label6.Text = "設定情報";
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point(12, 38);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(63, 12);
			this.label7.TabIndex = 6;
			this.label7.Text = "図形の種類";
			// 
			// comboBoxShapeType
			// 
			this.comboBoxShapeType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxShapeType.FormattingEnabled = true;
			this.comboBoxShapeType.Location = new System.Drawing.Point(12, 53);
			this.comboBoxShapeType.Name = "comboBoxShapeType";
			this.comboBoxShapeType.Size = new System.Drawing.Size(267, 20);
			this.comboBoxShapeType.TabIndex = 7;
			this.comboBoxShapeType.SelectedIndexChanged += new System.EventHandler(this.comboBoxShapeType_SelectedIndexChanged);
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.label8.Location = new System.Drawing.Point(237, 12);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(113, 24);
			this.label8.TabIndex = 8;
			this.label8.Text = "※拡大：左クリック\r\n　縮小：右クリック\r\n";
			// 
			// buttonColor1
			// 
			this.buttonColor1.BackColor = System.Drawing.Color.Lime;
			this.buttonColor1.Location = new System.Drawing.Point(12, 239);
			this.buttonColor1.Name = "buttonColor1";
			this.buttonColor1.Size = new System.Drawing.Size(40, 40);
			this.buttonColor1.TabIndex = 9;
			this.buttonColor1.UseVisualStyleBackColor = false;
			this.buttonColor1.Click += new System.EventHandler(this.buttonColor_Click);
			// 
			// buttonColor3
			// 
			this.buttonColor3.BackColor = System.Drawing.Color.Red;
			this.buttonColor3.Location = new System.Drawing.Point(150, 239);
			this.buttonColor3.Name = "buttonColor3";
			this.buttonColor3.Size = new System.Drawing.Size(40, 40);
			this.buttonColor3.TabIndex = 9;
			this.buttonColor3.UseVisualStyleBackColor = false;
			this.buttonColor3.Click += new System.EventHandler(this.buttonColor_Click);
			// 
			// buttonColor2
			// 
			this.buttonColor2.BackColor = System.Drawing.Color.Yellow;
			this.buttonColor2.Location = new System.Drawing.Point(81, 239);
			this.buttonColor2.Name = "buttonColor2";
			this.buttonColor2.Size = new System.Drawing.Size(40, 40);
			this.buttonColor2.TabIndex = 9;
			this.buttonColor2.UseVisualStyleBackColor = false;
			this.buttonColor2.Click += new System.EventHandler(this.buttonColor_Click);
			// 
			// label9
			// 
			this.label9.AutoSize = true;
			this.label9.Location = new System.Drawing.Point(127, 253);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(17, 12);
			this.label9.TabIndex = 10;
			this.label9.Text = "→";
			// 
			// label10
			// 
			this.label10.AutoSize = true;
			this.label10.Location = new System.Drawing.Point(58, 253);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(17, 12);
			this.label10.TabIndex = 10;
			this.label10.Text = "→";
			// 
			// label11
			// 
			this.label11.AutoSize = true;
			this.label11.Location = new System.Drawing.Point(196, 253);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(17, 12);
			this.label11.TabIndex = 10;
			this.label11.Text = "→";
			// 
			// buttonColor4
			// 
			this.buttonColor4.BackColor = System.Drawing.Color.Blue;
			this.buttonColor4.Location = new System.Drawing.Point(219, 239);
			this.buttonColor4.Name = "buttonColor4";
			this.buttonColor4.Size = new System.Drawing.Size(40, 40);
			this.buttonColor4.TabIndex = 9;
			this.buttonColor4.UseVisualStyleBackColor = false;
			this.buttonColor4.Click += new System.EventHandler(this.buttonColor_Click);
			// 
			// label12
			// 
			this.label12.AutoSize = true;
			this.label12.Location = new System.Drawing.Point(12, 224);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(209, 12);
			this.label12.TabIndex = 11;
			this.label12.Text = "描画色　※色をクリックすると変更できます。";
			// 
			// buttonCalcPlus
			// 
			this.buttonCalcPlus.Location = new System.Drawing.Point(132, 201);
			this.buttonCalcPlus.Name = "buttonCalcPlus";
			this.buttonCalcPlus.Size = new System.Drawing.Size(40, 21);
			this.buttonCalcPlus.TabIndex = 12;
			this.buttonCalcPlus.Text = "+256";
			this.buttonCalcPlus.UseVisualStyleBackColor = true;
			this.buttonCalcPlus.Click += new System.EventHandler(this.buttonCalcPlus_Click);
			// 
			// buttonCalcMinus
			// 
			this.buttonCalcMinus.Location = new System.Drawing.Point(171, 201);
			this.buttonCalcMinus.Name = "buttonCalcMinus";
			this.buttonCalcMinus.Size = new System.Drawing.Size(40, 21);
			this.buttonCalcMinus.TabIndex = 12;
			this.buttonCalcMinus.Text = "-256";
			this.buttonCalcMinus.UseVisualStyleBackColor = true;
			this.buttonCalcMinus.Click += new System.EventHandler(this.buttonCalcMinus_Click);
			// 
			// textBoxJuliaDefaultA
			// 
			this.textBoxJuliaDefaultA.Location = new System.Drawing.Point(31, 91);
			this.textBoxJuliaDefaultA.Name = "textBoxJuliaDefaultA";
			this.textBoxJuliaDefaultA.Size = new System.Drawing.Size(80, 19);
			this.textBoxJuliaDefaultA.TabIndex = 13;
			// 
			// labelJuliaDefault
			// 
			this.labelJuliaDefault.AutoSize = true;
			this.labelJuliaDefault.Location = new System.Drawing.Point(12, 76);
			this.labelJuliaDefault.Name = "labelJuliaDefault";
			this.labelJuliaDefault.Size = new System.Drawing.Size(78, 12);
			this.labelJuliaDefault.TabIndex = 2;
			this.labelJuliaDefault.Text = "初期値(a + bi)";
			// 
			// labelJuliaDefaultA
			// 
			this.labelJuliaDefaultA.BackColor = System.Drawing.SystemColors.ControlLight;
			this.labelJuliaDefaultA.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.labelJuliaDefaultA.Location = new System.Drawing.Point(12, 91);
			this.labelJuliaDefaultA.Name = "labelJuliaDefaultA";
			this.labelJuliaDefaultA.Size = new System.Drawing.Size(20, 19);
			this.labelJuliaDefaultA.TabIndex = 2;
			this.labelJuliaDefaultA.Text = "a";
			this.labelJuliaDefaultA.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// labelJuliaDefaultB
			// 
			this.labelJuliaDefaultB.BackColor = System.Drawing.SystemColors.ControlLight;
			this.labelJuliaDefaultB.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.labelJuliaDefaultB.Location = new System.Drawing.Point(110, 91);
			this.labelJuliaDefaultB.Name = "labelJuliaDefaultB";
			this.labelJuliaDefaultB.Size = new System.Drawing.Size(20, 19);
			this.labelJuliaDefaultB.TabIndex = 2;
			this.labelJuliaDefaultB.Text = "b";
			this.labelJuliaDefaultB.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// textBoxJuliaDefaultB
			// 
			this.textBoxJuliaDefaultB.Location = new System.Drawing.Point(129, 91);
			this.textBoxJuliaDefaultB.Name = "textBoxJuliaDefaultB";
			this.textBoxJuliaDefaultB.Size = new System.Drawing.Size(80, 19);
			this.textBoxJuliaDefaultB.TabIndex = 14;
			// 
			// label13
			// 
			this.label13.AutoSize = true;
			this.label13.Font = new System.Drawing.Font("ＭＳ ゴシック", 12F, System.Drawing.FontStyle.Bold);
			this.label13.Location = new System.Drawing.Point(9, 391);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(182, 16);
			this.label13.TabIndex = 15;
			this.label13.Text = "設定情報共有(Base64)";
			// 
			// textBoxBase64Out
			// 
			this.textBoxBase64Out.Location = new System.Drawing.Point(62, 414);
			this.textBoxBase64Out.Multiline = true;
			this.textBoxBase64Out.Name = "textBoxBase64Out";
			this.textBoxBase64Out.ReadOnly = true;
			this.textBoxBase64Out.Size = new System.Drawing.Size(230, 60);
			this.textBoxBase64Out.TabIndex = 16;
			// 
			// textBoxBase64In
			// 
			this.textBoxBase64In.Location = new System.Drawing.Point(62, 480);
			this.textBoxBase64In.Multiline = true;
			this.textBoxBase64In.Name = "textBoxBase64In";
			this.textBoxBase64In.Size = new System.Drawing.Size(230, 60);
			this.textBoxBase64In.TabIndex = 16;
			// 
			// label14
			// 
			this.label14.AutoSize = true;
			this.label14.Location = new System.Drawing.Point(12, 417);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(47, 12);
			this.label14.TabIndex = 15;
			this.label14.Text = "現在値 :";
			// 
			// label15
			// 
			this.label15.AutoSize = true;
			this.label15.Location = new System.Drawing.Point(12, 483);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(47, 12);
			this.label15.TabIndex = 15;
			this.label15.Text = "入力値 :";
			// 
			// buttonBase64Copy
			// 
			this.buttonBase64Copy.Location = new System.Drawing.Point(292, 413);
			this.buttonBase64Copy.Name = "buttonBase64Copy";
			this.buttonBase64Copy.Size = new System.Drawing.Size(48, 21);
			this.buttonBase64Copy.TabIndex = 17;
			this.buttonBase64Copy.Text = "コピー";
			this.buttonBase64Copy.UseVisualStyleBackColor = true;
			this.buttonBase64Copy.Click += new System.EventHandler(this.buttonBase64Copy_Click);
			// 
			// buttonBase64Imp
			// 
			this.buttonBase64Imp.Location = new System.Drawing.Point(292, 479);
			this.buttonBase64Imp.Name = "buttonBase64Imp";
			this.buttonBase64Imp.Size = new System.Drawing.Size(48, 21);
			this.buttonBase64Imp.TabIndex = 17;
			this.buttonBase64Imp.Text = "適用";
			this.buttonBase64Imp.UseVisualStyleBackColor = true;
			this.buttonBase64Imp.Click += new System.EventHandler(this.buttonBase64Imp_Click);
			// 
			// label16
			// 
			this.label16.AutoSize = true;
			this.label16.Font = new System.Drawing.Font("ＭＳ ゴシック", 12F, System.Drawing.FontStyle.Bold);
			this.label16.Location = new System.Drawing.Point(9, 589);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(76, 16);
			this.label16.TabIndex = 15;
			this.label16.Text = "画像保存";
			// 
			// comboBoxOutputImgSize
			// 
			this.comboBoxOutputImgSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxOutputImgSize.FormattingEnabled = true;
			this.comboBoxOutputImgSize.Location = new System.Drawing.Point(62, 608);
			this.comboBoxOutputImgSize.Name = "comboBoxOutputImgSize";
			this.comboBoxOutputImgSize.Size = new System.Drawing.Size(230, 20);
			this.comboBoxOutputImgSize.TabIndex = 18;
			// 
			// label17
			// 
			this.label17.AutoSize = true;
			this.label17.Location = new System.Drawing.Point(12, 611);
			this.label17.Name = "label17";
			this.label17.Size = new System.Drawing.Size(40, 12);
			this.label17.TabIndex = 15;
			this.label17.Text = "サイズ :";
			// 
			// buttonSaveImg
			// 
			this.buttonSaveImg.Location = new System.Drawing.Point(292, 607);
			this.buttonSaveImg.Name = "buttonSaveImg";
			this.buttonSaveImg.Size = new System.Drawing.Size(48, 22);
			this.buttonSaveImg.TabIndex = 19;
			this.buttonSaveImg.Text = "保存";
			this.buttonSaveImg.UseVisualStyleBackColor = true;
			this.buttonSaveImg.Click += new System.EventHandler(this.buttonSaveImg_Click);
			// 
			// MainForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(1008, 662);
			this.Controls.Add(this.buttonSaveImg);
			this.Controls.Add(this.comboBoxOutputImgSize);
			this.Controls.Add(this.buttonBase64Imp);
			this.Controls.Add(this.buttonBase64Copy);
			this.Controls.Add(this.textBoxBase64In);
			this.Controls.Add(this.textBoxBase64Out);
			this.Controls.Add(this.label17);
			this.Controls.Add(this.label15);
			this.Controls.Add(this.label14);
			this.Controls.Add(this.label16);
			this.Controls.Add(this.label13);
			this.Controls.Add(this.textBoxJuliaDefaultB);
			this.Controls.Add(this.textBoxJuliaDefaultA);
			this.Controls.Add(this.buttonCalcMinus);
			this.Controls.Add(this.buttonCalcPlus);
			this.Controls.Add(this.label12);
			this.Controls.Add(this.label10);
			this.Controls.Add(this.label11);
			this.Controls.Add(this.label9);
			this.Controls.Add(this.buttonColor2);
			this.Controls.Add(this.buttonColor4);
			this.Controls.Add(this.buttonColor3);
			this.Controls.Add(this.buttonColor1);
			this.Controls.Add(this.label8);
			this.Controls.Add(this.comboBoxShapeType);
			this.Controls.Add(this.label7);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.buttonInit);
			this.Controls.Add(this.buttonRedraw);
			this.Controls.Add(this.labelJuliaDefaultB);
			this.Controls.Add(this.labelJuliaDefaultA);
			this.Controls.Add(this.labelJuliaDefault);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.textBoxYEnd);
			this.Controls.Add(this.textBoxRepeatMax);
			this.Controls.Add(this.textBoxYStart);
			this.Controls.Add(this.textBoxXEnd);
			this.Controls.Add(this.textBoxXStart);
			this.Controls.Add(this.pictureBox);
			this.Name = "MainForm";
			this.Text = "VALSANEX Mandelbrot Viwer";
			this.Load += new System.EventHandler(this.MainForm_Load);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

        }

        #endregion

        private PictureBox pictureBox;
		private TextBox textBoxXStart;
		private Label label1;
		private TextBox textBoxXEnd;
		private Label label2;
		private TextBox textBoxYStart;
		private TextBox textBoxYEnd;
		private Label label3;
		private Label label4;
		private Button buttonRedraw;
		private Label label5;
		private TextBox textBoxRepeatMax;
		private Button buttonInit;
		private Label label6;
		private Label label7;
		private ComboBox comboBoxShapeType;
		private Label label8;
		private Button buttonColor1;
		private Button buttonColor3;
		private Button buttonColor2;
		private Label label9;
		private Label label10;
		private Label label11;
		private Button buttonColor4;
		private Label label12;
		private Button buttonCalcPlus;
		private Button buttonCalcMinus;
		private TextBox textBoxJuliaDefaultA;
		private Label labelJuliaDefault;
		private Label labelJuliaDefaultA;
		private Label labelJuliaDefaultB;
		private TextBox textBoxJuliaDefaultB;
		private Label label13;
		private TextBox textBoxBase64Out;
		private TextBox textBoxBase64In;
		private Label label14;
		private Label label15;
		private Button buttonBase64Copy;
		private Button buttonBase64Imp;
		private Label label16;
		private ComboBox comboBoxOutputImgSize;
		private Label label17;
		private Button buttonSaveImg;
	}
}
