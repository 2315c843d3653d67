/*
 * Shows a borderless, topmost 800x600 touch panel of nine gauge readouts with captions, all inside
 * one group box. The gauge containers are public, so code outside the form can reach them. Close
 * only hides the form, so the same instance and its gauges stay alive.
 */
namespace XRV
{
    using System;
    using System.Windows.Forms;
    using Dundas.Gauges.WinControl;
    using System.ComponentModel;
    using System.Drawing;

	public class TouchSysVoltages : Form
	{
        private GroupBox gb_SysVoltages;
        private System.Windows.Forms.Button btn_Close;
		private System.Windows.Forms.Label lbl_DCCathode;
		private System.Windows.Forms.Label lbl_ACCathode;
        private Label lbl_neg15;
        private Label lbl_pos15;
        private Label lbl_KVCathode;
        private Label lbl_DCAnode;
        private Label lbl_ACAnode;
        private Label lbl_KVAnode;
        private Label lbl_TempGauge;
        public GaugeContainer gaugeACCathode;
        public GaugeContainer gaugeKVCathode;
        public GaugeContainer gaugeKVAnode;
        public GaugeContainer gaugeLVPS_neg;
        public GaugeContainer gaugeLVPS_pos;
        public GaugeContainer gaugeDCAnode;
        public GaugeContainer gaugeACAnode;
        public GaugeContainer gaugeDCCathode;
        public GaugeContainer gaugeTemp;

		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
				components.Dispose();
			base.Dispose( disposing );
		}
		
		#region Windows Form Designer generated code
		/// <summary>
		/// Each gauge sits between BeginInit and EndInit, so its indicator and value settings are
		/// applied together.
		/// </summary>
		private void InitializeComponent()
		{
            Dundas.Gauges.WinControl.NumericIndicator indicatorACCathode = new Dundas.Gauges.WinControl.NumericIndicator();
            Dundas.Gauges.WinControl.InputValue valueACCathode = new Dundas.Gauges.WinControl.InputValue();
            Dundas.Gauges.WinControl.NumericIndicator indicatorKVCathode = new Dundas.Gauges.WinControl.NumericIndicator();
            Dundas.Gauges.WinControl.InputValue valueKVCathode = new Dundas.Gauges.WinControl.InputValue();
            Dundas.Gauges.WinControl.NumericIndicator indicatorKVAnode = new Dundas.Gauges.WinControl.NumericIndicator();
            Dundas.Gauges.WinControl.InputValue valueKVAnode = new Dundas.Gauges.WinControl.InputValue();
            Dundas.Gauges.WinControl.NumericIndicator indicatorLVPS_neg = new Dundas.Gauges.WinControl.NumericIndicator();
            Dundas.Gauges.WinControl.InputValue valueLVPS_neg = new Dundas.Gauges.WinControl.InputValue();
            Dundas.Gauges.WinControl.NumericIndicator indicatorLVPS_pos = new Dundas.Gauges.WinControl.NumericIndicator();
            Dundas.Gauges.WinControl.InputValue valueLVPS_pos = new Dundas.Gauges.WinControl.InputValue();
            Dundas.Gauges.WinControl.NumericIndicator indicatorDCAnode = new Dundas.Gauges.WinControl.NumericIndicator();
            Dundas.Gauges.WinControl.InputValue valueDCAnode = new Dundas.Gauges.WinControl.InputValue();
            Dundas.Gauges.WinControl.NumericIndicator indicatorACAnode = new Dundas.Gauges.WinControl.NumericIndicator();
            Dundas.Gauges.WinControl.InputValue valueACAnode = new Dundas.Gauges.WinControl.InputValue();
            Dundas.Gauges.WinControl.NumericIndicator indicatorDCCathode = new Dundas.Gauges.WinControl.NumericIndicator();
            Dundas.Gauges.WinControl.InputValue valueDCCathode = new Dundas.Gauges.WinControl.InputValue();
            Dundas.Gauges.WinControl.NumericIndicator indicatorTemp = new Dundas.Gauges.WinControl.NumericIndicator();
            Dundas.Gauges.WinControl.InputValue valueTemp = new Dundas.Gauges.WinControl.InputValue();
            this.gb_SysVoltages = new System.Windows.Forms.GroupBox();
            this.btn_Close = new System.Windows.Forms.Button();
            this.lbl_DCCathode = new System.Windows.Forms.Label();
            this.lbl_ACCathode = new System.Windows.Forms.Label();
            this.lbl_neg15 = new System.Windows.Forms.Label();
            this.lbl_pos15 = new System.Windows.Forms.Label();
            this.lbl_KVCathode = new System.Windows.Forms.Label();
            this.lbl_DCAnode = new System.Windows.Forms.Label();
            this.lbl_ACAnode = new System.Windows.Forms.Label();
            this.lbl_KVAnode = new System.Windows.Forms.Label();
            this.lbl_TempGauge = new System.Windows.Forms.Label();
            this.gaugeACCathode = new Dundas.Gauges.WinControl.GaugeContainer();
            this.gaugeKVCathode = new Dundas.Gauges.WinControl.GaugeContainer();
            this.gaugeKVAnode = new Dundas.Gauges.WinControl.GaugeContainer();
            this.gaugeLVPS_neg = new Dundas.Gauges.WinControl.GaugeContainer();
            this.gaugeLVPS_pos = new Dundas.Gauges.WinControl.GaugeContainer();
            this.gaugeDCAnode = new Dundas.Gauges.WinControl.GaugeContainer();
            this.gaugeACAnode = new Dundas.Gauges.WinControl.GaugeContainer();
            this.gaugeDCCathode = new Dundas.Gauges.WinControl.GaugeContainer();
            this.gaugeTemp = new Dundas.Gauges.WinControl.GaugeContainer();
            this.gb_SysVoltages.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gaugeACCathode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gaugeKVCathode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gaugeKVAnode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gaugeLVPS_neg)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gaugeLVPS_pos)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gaugeDCAnode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gaugeACAnode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gaugeDCCathode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gaugeTemp)).BeginInit();
            this.SuspendLayout();
            // 
            // gb_SysVoltages
            // 
            this.gb_SysVoltages.Controls.Add(this.btn_Close);
            this.gb_SysVoltages.Controls.Add(this.lbl_DCCathode);
            this.gb_SysVoltages.Controls.Add(this.lbl_ACCathode);
            this.gb_SysVoltages.Controls.Add(this.lbl_neg15);
            this.gb_SysVoltages.Controls.Add(this.lbl_pos15);
            this.gb_SysVoltages.Controls.Add(this.lbl_KVCathode);
            this.gb_SysVoltages.Controls.Add(this.lbl_DCAnode);
            this.gb_SysVoltages.Controls.Add(this.lbl_ACAnode);
            this.gb_SysVoltages.Controls.Add(this.lbl_KVAnode);
            this.gb_SysVoltages.Controls.Add(this.lbl_TempGauge);
            this.gb_SysVoltages.Controls.Add(this.gaugeACCathode);
            this.gb_SysVoltages.Controls.Add(this.gaugeKVCathode);
            this.gb_SysVoltages.Controls.Add(this.gaugeKVAnode);
            this.gb_SysVoltages.Controls.Add(this.gaugeLVPS_neg);
            this.gb_SysVoltages.Controls.Add(this.gaugeLVPS_pos);
            this.gb_SysVoltages.Controls.Add(this.gaugeDCAnode);
            this.gb_SysVoltages.Controls.Add(this.gaugeACAnode);
            this.gb_SysVoltages.Controls.Add(this.gaugeDCCathode);
            this.gb_SysVoltages.Controls.Add(this.gaugeTemp);
            this.gb_SysVoltages.Location = new System.Drawing.Point(12, 12);
            this.gb_SysVoltages.Name = "gb_SysVoltages";
            this.gb_SysVoltages.Size = new System.Drawing.Size(776, 576);
            this.gb_SysVoltages.TabIndex = 18;
            this.gb_SysVoltages.TabStop = false;
            this.gb_SysVoltages.Text = "System Voltages";
            // 
            // btn_Close
            // 
            this.btn_Close.Font = new System.Drawing.Font("Microsoft Sans Serif", 18.25F);
            this.btn_Close.Location = new System.Drawing.Point(562, 456);
            this.btn_Close.Name = "btn_Close";
            this.btn_Close.Size = new System.Drawing.Size(200, 60);
            this.btn_Close.TabIndex = 36;
            this.btn_Close.Text = "Close";
            this.btn_Close.UseVisualStyleBackColor = true;
            this.btn_Close.Click += new System.EventHandler(this.btn_Close_Click);
            // 
            // lbl_DCCathode
            // 
            this.lbl_DCCathode.AutoSize = true;
            this.lbl_DCCathode.Font = new System.Drawing.Font("Microsoft Sans Serif", 18.25F);
            this.lbl_DCCathode.Location = new System.Drawing.Point(17, 274);
            this.lbl_DCCathode.Name = "lbl_DCCathode";
            this.lbl_DCCathode.Size = new System.Drawing.Size(209, 29);
            this.lbl_DCCathode.TabIndex = 31;
            this.lbl_DCCathode.Text = "DC Rail Cathode:";
            // 
            // lbl_ACCathode
            // 
            this.lbl_ACCathode.AutoSize = true;
            this.lbl_ACCathode.Font = new System.Drawing.Font("Microsoft Sans Serif", 18.25F);
            this.lbl_ACCathode.Location = new System.Drawing.Point(14, 472);
            this.lbl_ACCathode.Name = "lbl_ACCathode";
            this.lbl_ACCathode.Size = new System.Drawing.Size(212, 29);
            this.lbl_ACCathode.TabIndex = 30;
            this.lbl_ACCathode.Text = "AC Line Cathode:";
            // 
            // lbl_neg15
            // 
            this.lbl_neg15.AutoSize = true;
            this.lbl_neg15.Font = new System.Drawing.Font("Microsoft Sans Serif", 18.25F);
            this.lbl_neg15.Location = new System.Drawing.Point(483, 142);
            this.lbl_neg15.Name = "lbl_neg15";
            this.lbl_neg15.Size = new System.Drawing.Size(73, 29);
            this.lbl_neg15.TabIndex = 35;
            this.lbl_neg15.Text = "-15V:";
            // 
            // lbl_pos15
            // 
            this.lbl_pos15.AutoSize = true;
            this.lbl_pos15.Font = new System.Drawing.Font("Microsoft Sans Serif", 18.25F);
            this.lbl_pos15.Location = new System.Drawing.Point(476, 76);
            this.lbl_pos15.Name = "lbl_pos15";
            this.lbl_pos15.Size = new System.Drawing.Size(80, 29);
            this.lbl_pos15.TabIndex = 34;
            this.lbl_pos15.Text = "+15V:";
            // 
            // lbl_KVCathode
            // 
            this.lbl_KVCathode.AutoSize = true;
            this.lbl_KVCathode.Font = new System.Drawing.Font("Microsoft Sans Serif", 18.25F);
            this.lbl_KVCathode.Location = new System.Drawing.Point(14, 208);
            this.lbl_KVCathode.Name = "lbl_KVCathode";
            this.lbl_KVCathode.Size = new System.Drawing.Size(212, 29);
            this.lbl_KVCathode.TabIndex = 29;
            this.lbl_KVCathode.Text = "KV Mon Cathode:";
            // 
            // lbl_DCAnode
            // 
            this.lbl_DCAnode.AutoSize = true;
            this.lbl_DCAnode.Font = new System.Drawing.Font("Microsoft Sans Serif", 18.25F);
            this.lbl_DCAnode.Location = new System.Drawing.Point(39, 340);
            this.lbl_DCAnode.Name = "lbl_DCAnode";
            this.lbl_DCAnode.Size = new System.Drawing.Size(187, 29);
            this.lbl_DCAnode.TabIndex = 33;
            this.lbl_DCAnode.Text = "DC Rail Anode:";
            // 
            // lbl_ACAnode
            // 
            this.lbl_ACAnode.AutoSize = true;
            this.lbl_ACAnode.Font = new System.Drawing.Font("Microsoft Sans Serif", 18.25F);
            this.lbl_ACAnode.Location = new System.Drawing.Point(36, 406);
            this.lbl_ACAnode.Name = "lbl_ACAnode";
            this.lbl_ACAnode.Size = new System.Drawing.Size(190, 29);
            this.lbl_ACAnode.TabIndex = 32;
            this.lbl_ACAnode.Text = "AC Line Anode:";
            // 
            // lbl_KVAnode
            // 
            this.lbl_KVAnode.AutoSize = true;
            this.lbl_KVAnode.Font = new System.Drawing.Font("Microsoft Sans Serif", 18.25F);
            this.lbl_KVAnode.Location = new System.Drawing.Point(36, 142);
            this.lbl_KVAnode.Name = "lbl_KVAnode";
            this.lbl_KVAnode.Size = new System.Drawing.Size(190, 29);
            this.lbl_KVAnode.TabIndex = 28;
            this.lbl_KVAnode.Text = "KV Mon Anode:";
            // 
            // lbl_TempGauge
            // 
            this.lbl_TempGauge.AutoSize = true;
            this.lbl_TempGauge.Font = new System.Drawing.Font("Microsoft Sans Serif", 18.25F);
            this.lbl_TempGauge.Location = new System.Drawing.Point(62, 76);
            this.lbl_TempGauge.Name = "lbl_TempGauge";
            this.lbl_TempGauge.Size = new System.Drawing.Size(164, 29);
            this.lbl_TempGauge.TabIndex = 27;
            this.lbl_TempGauge.Text = "Temperature:";
            // 
            // gaugeACCathode
            // 
            this.gaugeACCathode.BackFrame.BackColor = System.Drawing.Color.Empty;
            this.gaugeACCathode.BackFrame.BackGradientEndColor = System.Drawing.Color.Empty;
            this.gaugeACCathode.BackFrame.BackGradientType = Dundas.Gauges.WinControl.GradientType.None;
            this.gaugeACCathode.BackFrame.BorderColor = System.Drawing.Color.DimGray;
            this.gaugeACCathode.BackFrame.BorderWidth = 1;
            this.gaugeACCathode.BackFrame.FrameColor = System.Drawing.Color.Black;
            this.gaugeACCathode.BackFrame.FrameGradientEndColor = System.Drawing.Color.Black;
            this.gaugeACCathode.BackFrame.FrameShape = Dundas.Gauges.WinControl.BackFrameShape.Rectangular;
            this.gaugeACCathode.BackFrame.FrameStyle = Dundas.Gauges.WinControl.BackFrameStyle.Simple;
            this.gaugeACCathode.BackFrame.FrameWidth = 0F;
            this.gaugeACCathode.InternalBackgroundPaint = false;
            this.gaugeACCathode.Location = new System.Drawing.Point(232, 456);
            this.gaugeACCathode.Name = "gaugeACCathode";
            indicatorACCathode.BackColor = System.Drawing.Color.FromArgb(99, 135, 206, 250);
            indicatorACCathode.BackGradientEndColor = System.Drawing.Color.Gray;
            indicatorACCathode.BackGradientType = Dundas.Gauges.WinControl.GradientType.None;
            indicatorACCathode.BorderColor = System.Drawing.Color.Black;
            indicatorACCathode.BorderWidth = 0;
            indicatorACCathode.DecimalColor = System.Drawing.Color.Black;
            indicatorACCathode.DigitColor = System.Drawing.Color.Black;
            indicatorACCathode.Digits = 4;
            indicatorACCathode.IndicatorStyle = Dundas.Gauges.WinControl.NumericIndicatorStyle.Mechanical;
            indicatorACCathode.LedDimColor = System.Drawing.Color.FromArgb(20, 0, 0, 0);
            indicatorACCathode.Location.X = 0F;
            indicatorACCathode.Location.Y = 0F;
            indicatorACCathode.Name = "Indicator1";
            indicatorACCathode.ShowDecimalPoint = true;
            indicatorACCathode.ShowLeadingZeros = false;
            indicatorACCathode.Size.Height = 99F;
            indicatorACCathode.Size.Width = 99F;
            indicatorACCathode.Value = 13.81;
            this.gaugeACCathode.NumericIndicators.Add(indicatorACCathode);
            this.gaugeACCathode.RefreshRate = 2D;
            this.gaugeACCathode.Size = new System.Drawing.Size(200, 60);
            this.gaugeACCathode.TabIndex = 26;
            valueACCathode.Name = "Default";
            this.gaugeACCathode.Values.Add(valueACCathode);
            // 
            // gaugeKVCathode
            // 
            this.gaugeKVCathode.BackFrame.BackColor = System.Drawing.Color.Empty;
            this.gaugeKVCathode.BackFrame.BackGradientEndColor = System.Drawing.Color.Empty;
            this.gaugeKVCathode.BackFrame.BackGradientType = Dundas.Gauges.WinControl.GradientType.None;
            this.gaugeKVCathode.BackFrame.BorderColor = System.Drawing.Color.DimGray;
            this.gaugeKVCathode.BackFrame.BorderWidth = 1;
            this.gaugeKVCathode.BackFrame.FrameColor = System.Drawing.Color.Black;
            this.gaugeKVCathode.BackFrame.FrameGradientEndColor = System.Drawing.Color.Black;
            this.gaugeKVCathode.BackFrame.FrameShape = Dundas.Gauges.WinControl.BackFrameShape.Rectangular;
            this.gaugeKVCathode.BackFrame.FrameStyle = Dundas.Gauges.WinControl.BackFrameStyle.Simple;
            this.gaugeKVCathode.BackFrame.FrameWidth = 0F;
            this.gaugeKVCathode.InternalBackgroundPaint = false;
            this.gaugeKVCathode.Location = new System.Drawing.Point(232, 192);
            this.gaugeKVCathode.Name = "gaugeKVCathode";
            indicatorKVCathode.BackColor = System.Drawing.Color.FromArgb(99, 135, 206, 250);
            indicatorKVCathode.BackGradientEndColor = System.Drawing.Color.Gray;
            indicatorKVCathode.BackGradientType = Dundas.Gauges.WinControl.GradientType.None;
            indicatorKVCathode.BorderColor = System.Drawing.Color.Black;
            indicatorKVCathode.BorderWidth = 0;
            indicatorKVCathode.DecimalColor = System.Drawing.Color.Black;
            indicatorKVCathode.DigitColor = System.Drawing.Color.Black;
            indicatorKVCathode.Digits = 4;
            indicatorKVCathode.IndicatorStyle = Dundas.Gauges.WinControl.NumericIndicatorStyle.Mechanical;
            indicatorKVCathode.LedDimColor = System.Drawing.Color.FromArgb(20, 0, 0, 0);
            indicatorKVCathode.Location.X = 0F;
            indicatorKVCathode.Location.Y = 0F;
            indicatorKVCathode.Name = "Indicator1";
            indicatorKVCathode.ShowDecimalPoint = true;
            indicatorKVCathode.ShowLeadingZeros = false;
            indicatorKVCathode.Size.Height = 99F;
            indicatorKVCathode.Size.Width = 99F;
            indicatorKVCathode.Value = 13.81;
            this.gaugeKVCathode.NumericIndicators.Add(indicatorKVCathode);
            this.gaugeKVCathode.RefreshRate = 2D;
            this.gaugeKVCathode.Size = new System.Drawing.Size(200, 60);
            this.gaugeKVCathode.TabIndex = 25;
            valueKVCathode.Name = "Default";
            this.gaugeKVCathode.Values.Add(valueKVCathode);
            // 
            // gaugeKVAnode
            // 
            this.gaugeKVAnode.BackFrame.BackColor = System.Drawing.Color.Empty;
            this.gaugeKVAnode.BackFrame.BackGradientEndColor = System.Drawing.Color.Empty;
            this.gaugeKVAnode.BackFrame.BackGradientType = Dundas.Gauges.WinControl.GradientType.None;
            this.gaugeKVAnode.BackFrame.BorderColor = System.Drawing.Color.DimGray;
            this.gaugeKVAnode.BackFrame.BorderWidth = 1;
            this.gaugeKVAnode.BackFrame.FrameColor = System.Drawing.Color.Black;
            this.gaugeKVAnode.BackFrame.FrameGradientEndColor = System.Drawing.Color.Black;
            this.gaugeKVAnode.BackFrame.FrameShape = Dundas.Gauges.WinControl.BackFrameShape.Rectangular;
            this.gaugeKVAnode.BackFrame.FrameStyle = Dundas.Gauges.WinControl.BackFrameStyle.Simple;
            this.gaugeKVAnode.BackFrame.FrameWidth = 0F;
            this.gaugeKVAnode.InternalBackgroundPaint = false;
            this.gaugeKVAnode.Location = new System.Drawing.Point(232, 126);
            this.gaugeKVAnode.Name = "gaugeKVAnode";
            indicatorKVAnode.BackColor = System.Drawing.Color.FromArgb(99, 135, 206, 250);
            indicatorKVAnode.BackGradientEndColor = System.Drawing.Color.Gray;
            indicatorKVAnode.BackGradientType = Dundas.Gauges.WinControl.GradientType.None;
            indicatorKVAnode.BorderColor = System.Drawing.Color.Black;
            indicatorKVAnode.BorderWidth = 0;
            indicatorKVAnode.DecimalColor = System.Drawing.Color.Black;
            indicatorKVAnode.DigitColor = System.Drawing.Color.Black;
            indicatorKVAnode.Digits = 4;
            indicatorKVAnode.IndicatorStyle = Dundas.Gauges.WinControl.NumericIndicatorStyle.Mechanical;
            indicatorKVAnode.LedDimColor = System.Drawing.Color.FromArgb(20, 0, 0, 0);
            indicatorKVAnode.Location.X = 0F;
            indicatorKVAnode.Location.Y = 0F;
            indicatorKVAnode.Name = "Indicator1";
            indicatorKVAnode.ShowDecimalPoint = true;
            indicatorKVAnode.ShowLeadingZeros = false;
            indicatorKVAnode.Size.Height = 99F;
            indicatorKVAnode.Size.Width = 99F;
            indicatorKVAnode.Value = 13.81;
            this.gaugeKVAnode.NumericIndicators.Add(indicatorKVAnode);
            this.gaugeKVAnode.RefreshRate = 2D;
            this.gaugeKVAnode.Size = new System.Drawing.Size(200, 60);
            this.gaugeKVAnode.TabIndex = 24;
            valueKVAnode.Name = "Default";
            this.gaugeKVAnode.Values.Add(valueKVAnode);
            // 
            // gaugeLVPS_neg
            // 
            this.gaugeLVPS_neg.BackFrame.BackColor = System.Drawing.Color.Empty;
            this.gaugeLVPS_neg.BackFrame.BackGradientEndColor = System.Drawing.Color.Empty;
            this.gaugeLVPS_neg.BackFrame.BackGradientType = Dundas.Gauges.WinControl.GradientType.None;
            this.gaugeLVPS_neg.BackFrame.BorderColor = System.Drawing.Color.DimGray;
            this.gaugeLVPS_neg.BackFrame.BorderWidth = 1;
            this.gaugeLVPS_neg.BackFrame.FrameColor = System.Drawing.Color.Black;
            this.gaugeLVPS_neg.BackFrame.FrameGradientEndColor = System.Drawing.Color.Black;
            this.gaugeLVPS_neg.BackFrame.FrameShape = Dundas.Gauges.WinControl.BackFrameShape.Rectangular;
            this.gaugeLVPS_neg.BackFrame.FrameStyle = Dundas.Gauges.WinControl.BackFrameStyle.Simple;
            this.gaugeLVPS_neg.BackFrame.FrameWidth = 0F;
            this.gaugeLVPS_neg.InternalBackgroundPaint = false;
            this.gaugeLVPS_neg.Location = new System.Drawing.Point(562, 126);
            this.gaugeLVPS_neg.Name = "gaugeLVPS_neg";
            indicatorLVPS_neg.BackColor = System.Drawing.Color.FromArgb(99, 135, 206, 250);
            indicatorLVPS_neg.BackGradientEndColor = System.Drawing.Color.Gray;
            indicatorLVPS_neg.BackGradientType = Dundas.Gauges.WinControl.GradientType.None;
            indicatorLVPS_neg.BorderColor = System.Drawing.Color.Black;
            indicatorLVPS_neg.BorderWidth = 0;
            indicatorLVPS_neg.DecimalColor = System.Drawing.Color.Black;
            indicatorLVPS_neg.DigitColor = System.Drawing.Color.Black;
            indicatorLVPS_neg.Digits = 4;
            indicatorLVPS_neg.IndicatorStyle = Dundas.Gauges.WinControl.NumericIndicatorStyle.Mechanical;
            indicatorLVPS_neg.LedDimColor = System.Drawing.Color.FromArgb(20, 0, 0, 0);
            indicatorLVPS_neg.Location.X = 0F;
            indicatorLVPS_neg.Location.Y = 0F;
            indicatorLVPS_neg.Name = "Indicator1";
            indicatorLVPS_neg.ShowDecimalPoint = true;
            indicatorLVPS_neg.ShowLeadingZeros = false;
            indicatorLVPS_neg.Size.Height = 99F;
            indicatorLVPS_neg.Size.Width = 99F;
            indicatorLVPS_neg.Value = 13.81;
            this.gaugeLVPS_neg.NumericIndicators.Add(indicatorLVPS_neg);
            this.gaugeLVPS_neg.RefreshRate = 2D;
            this.gaugeLVPS_neg.Size = new System.Drawing.Size(200, 60);
            this.gaugeLVPS_neg.TabIndex = 23;
            valueLVPS_neg.Name = "Default";
            this.gaugeLVPS_neg.Values.Add(valueLVPS_neg);
            // 
            // gaugeLVPS_pos
            // 
            this.gaugeLVPS_pos.BackFrame.BackColor = System.Drawing.Color.Empty;
            this.gaugeLVPS_pos.BackFrame.BackGradientEndColor = System.Drawing.Color.Empty;
            this.gaugeLVPS_pos.BackFrame.BackGradientType = Dundas.Gauges.WinControl.GradientType.None;
            this.gaugeLVPS_pos.BackFrame.BorderColor = System.Drawing.Color.DimGray;
            this.gaugeLVPS_pos.BackFrame.BorderWidth = 1;
            this.gaugeLVPS_pos.BackFrame.FrameColor = System.Drawing.Color.Black;
            this.gaugeLVPS_pos.BackFrame.FrameGradientEndColor = System.Drawing.Color.Black;
            this.gaugeLVPS_pos.BackFrame.FrameShape = Dundas.Gauges.WinControl.BackFrameShape.Rectangular;
            this.gaugeLVPS_pos.BackFrame.FrameStyle = Dundas.Gauges.WinControl.BackFrameStyle.Simple;
            this.gaugeLVPS_pos.BackFrame.FrameWidth = 0F;
            this.gaugeLVPS_pos.InternalBackgroundPaint = false;
            this.gaugeLVPS_pos.Location = new System.Drawing.Point(562, 60);
            this.gaugeLVPS_pos.Name = "gaugeLVPS_pos";
            indicatorLVPS_pos.BackColor = System.Drawing.Color.FromArgb(99, 135, 206, 250);
            indicatorLVPS_pos.BackGradientEndColor = System.Drawing.Color.Gray;
            indicatorLVPS_pos.BackGradientType = Dundas.Gauges.WinControl.GradientType.None;
            indicatorLVPS_pos.BorderColor = System.Drawing.Color.Black;
            indicatorLVPS_pos.BorderWidth = 0;
            indicatorLVPS_pos.DecimalColor = System.Drawing.Color.Black;
            indicatorLVPS_pos.DigitColor = System.Drawing.Color.Black;
            indicatorLVPS_pos.Digits = 4;
            indicatorLVPS_pos.IndicatorStyle = Dundas.Gauges.WinControl.NumericIndicatorStyle.Mechanical;
            indicatorLVPS_pos.LedDimColor = System.Drawing.Color.FromArgb(20, 0, 0, 0);
            indicatorLVPS_pos.Location.X = 0F;
            indicatorLVPS_pos.Location.Y = 0F;
            indicatorLVPS_pos.Name = "Indicator1";
            indicatorLVPS_pos.ShowDecimalPoint = true;
            indicatorLVPS_pos.ShowLeadingZeros = false;
            indicatorLVPS_pos.Size.Height = 99F;
            indicatorLVPS_pos.Size.Width = 99F;
            indicatorLVPS_pos.Value = 13.81;
            this.gaugeLVPS_pos.NumericIndicators.Add(indicatorLVPS_pos);
            this.gaugeLVPS_pos.RefreshRate = 2D;
            this.gaugeLVPS_pos.Size = new System.Drawing.Size(200, 60);
            this.gaugeLVPS_pos.TabIndex = 22;
            valueLVPS_pos.Name = "Default";
            this.gaugeLVPS_pos.Values.Add(valueLVPS_pos);
            // 
            // gaugeDCAnode
            // 
            this.gaugeDCAnode.BackFrame.BackColor = System.Drawing.Color.Empty;
            this.gaugeDCAnode.BackFrame.BackGradientEndColor = System.Drawing.Color.Empty;
            this.gaugeDCAnode.BackFrame.BackGradientType = Dundas.Gauges.WinControl.GradientType.None;
            this.gaugeDCAnode.BackFrame.BorderColor = System.Drawing.Color.DimGray;
            this.gaugeDCAnode.BackFrame.BorderWidth = 1;
            this.gaugeDCAnode.BackFrame.FrameColor = System.Drawing.Color.Black;
            this.gaugeDCAnode.BackFrame.FrameGradientEndColor = System.Drawing.Color.Black;
            this.gaugeDCAnode.BackFrame.FrameShape = Dundas.Gauges.WinControl.BackFrameShape.Rectangular;
            this.gaugeDCAnode.BackFrame.FrameStyle = Dundas.Gauges.WinControl.BackFrameStyle.Simple;
            this.gaugeDCAnode.BackFrame.FrameWidth = 0F;
            this.gaugeDCAnode.InternalBackgroundPaint = false;
            this.gaugeDCAnode.Location = new System.Drawing.Point(232, 324);
            this.gaugeDCAnode.Name = "gaugeDCAnode";
            indicatorDCAnode.BackColor = System.Drawing.Color.FromArgb(99, 135, 206, 250);
            indicatorDCAnode.BackGradientEndColor = System.Drawing.Color.Gray;
            indicatorDCAnode.BackGradientType = Dundas.Gauges.WinControl.GradientType.None;
            indicatorDCAnode.BorderColor = System.Drawing.Color.Black;
            indicatorDCAnode.BorderWidth = 0;
            indicatorDCAnode.DecimalColor = System.Drawing.Color.Black;
            indicatorDCAnode.DigitColor = System.Drawing.Color.Black;
            indicatorDCAnode.Digits = 4;
            indicatorDCAnode.IndicatorStyle = Dundas.Gauges.WinControl.NumericIndicatorStyle.Mechanical;
            indicatorDCAnode.LedDimColor = System.Drawing.Color.FromArgb(20, 0, 0, 0);
            indicatorDCAnode.Location.X = 0F;
            indicatorDCAnode.Location.Y = 0F;
            indicatorDCAnode.Name = "Indicator1";
            indicatorDCAnode.ShowDecimalPoint = true;
            indicatorDCAnode.ShowLeadingZeros = false;
            indicatorDCAnode.Size.Height = 99F;
            indicatorDCAnode.Size.Width = 99F;
            indicatorDCAnode.Value = 13.81;
            this.gaugeDCAnode.NumericIndicators.Add(indicatorDCAnode);
            this.gaugeDCAnode.RefreshRate = 2D;
            this.gaugeDCAnode.Size = new System.Drawing.Size(200, 60);
            this.gaugeDCAnode.TabIndex = 21;
            valueDCAnode.Name = "Default";
            this.gaugeDCAnode.Values.Add(valueDCAnode);
            // 
            // gaugeACAnode
            // 
            this.gaugeACAnode.BackFrame.BackColor = System.Drawing.Color.Empty;
            this.gaugeACAnode.BackFrame.BackGradientEndColor = System.Drawing.Color.Empty;
            this.gaugeACAnode.BackFrame.BackGradientType = Dundas.Gauges.WinControl.GradientType.None;
            this.gaugeACAnode.BackFrame.BorderColor = System.Drawing.Color.DimGray;
            this.gaugeACAnode.BackFrame.BorderWidth = 1;
            this.gaugeACAnode.BackFrame.FrameColor = System.Drawing.Color.Black;
            this.gaugeACAnode.BackFrame.FrameGradientEndColor = System.Drawing.Color.Black;
            this.gaugeACAnode.BackFrame.FrameShape = Dundas.Gauges.WinControl.BackFrameShape.Rectangular;
            this.gaugeACAnode.BackFrame.FrameStyle = Dundas.Gauges.WinControl.BackFrameStyle.Simple;
            this.gaugeACAnode.BackFrame.FrameWidth = 0F;
            this.gaugeACAnode.InternalBackgroundPaint = false;
            this.gaugeACAnode.Location = new System.Drawing.Point(232, 390);
            this.gaugeACAnode.Name = "gaugeACAnode";
            indicatorACAnode.BackColor = System.Drawing.Color.FromArgb(99, 135, 206, 250);
            indicatorACAnode.BackGradientEndColor = System.Drawing.Color.Gray;
            indicatorACAnode.BackGradientType = Dundas.Gauges.WinControl.GradientType.None;
            indicatorACAnode.BorderColor = System.Drawing.Color.Black;
            indicatorACAnode.BorderWidth = 0;
            indicatorACAnode.DecimalColor = System.Drawing.Color.Black;
            indicatorACAnode.DigitColor = System.Drawing.Color.Black;
            indicatorACAnode.Digits = 4;
            indicatorACAnode.IndicatorStyle = Dundas.Gauges.WinControl.NumericIndicatorStyle.Mechanical;
            indicatorACAnode.LedDimColor = System.Drawing.Color.FromArgb(20, 0, 0, 0);
            indicatorACAnode.Location.X = 0F;
            indicatorACAnode.Location.Y = 0F;
            indicatorACAnode.Name = "Indicator1";
            indicatorACAnode.ShowDecimalPoint = true;
            indicatorACAnode.ShowLeadingZeros = false;
            indicatorACAnode.Size.Height = 99F;
            indicatorACAnode.Size.Width = 99F;
            indicatorACAnode.Value = 13.81;
            this.gaugeACAnode.NumericIndicators.Add(indicatorACAnode);
            this.gaugeACAnode.RefreshRate = 2D;
            this.gaugeACAnode.Size = new System.Drawing.Size(200, 60);
            this.gaugeACAnode.TabIndex = 20;
            valueACAnode.Name = "Default";
            this.gaugeACAnode.Values.Add(valueACAnode);
            // 
            // gaugeDCCathode
            // 
            this.gaugeDCCathode.BackFrame.BackColor = System.Drawing.Color.Empty;
            this.gaugeDCCathode.BackFrame.BackGradientEndColor = System.Drawing.Color.Empty;
            this.gaugeDCCathode.BackFrame.BackGradientType = Dundas.Gauges.WinControl.GradientType.None;
            this.gaugeDCCathode.BackFrame.BorderColor = System.Drawing.Color.DimGray;
            this.gaugeDCCathode.BackFrame.BorderWidth = 1;
            this.gaugeDCCathode.BackFrame.FrameColor = System.Drawing.Color.Black;
            this.gaugeDCCathode.BackFrame.FrameGradientEndColor = System.Drawing.Color.Black;
            this.gaugeDCCathode.BackFrame.FrameShape = Dundas.Gauges.WinControl.BackFrameShape.Rectangular;
            this.gaugeDCCathode.BackFrame.FrameStyle = Dundas.Gauges.WinControl.BackFrameStyle.Simple;
            this.gaugeDCCathode.BackFrame.FrameWidth = 0F;
            this.gaugeDCCathode.InternalBackgroundPaint = false;
            this.gaugeDCCathode.Location = new System.Drawing.Point(232, 258);
            this.gaugeDCCathode.Name = "gaugeDCCathode";
            indicatorDCCathode.BackColor = System.Drawing.Color.FromArgb(99, 135, 206, 250);
            indicatorDCCathode.BackGradientEndColor = System.Drawing.Color.Gray;
            indicatorDCCathode.BackGradientType = Dundas.Gauges.WinControl.GradientType.None;
            indicatorDCCathode.BorderColor = System.Drawing.Color.Black;
            indicatorDCCathode.BorderWidth = 0;
            indicatorDCCathode.DecimalColor = System.Drawing.Color.Black;
            indicatorDCCathode.DigitColor = System.Drawing.Color.Black;
            indicatorDCCathode.Digits = 4;
            indicatorDCCathode.IndicatorStyle = Dundas.Gauges.WinControl.NumericIndicatorStyle.Mechanical;
            indicatorDCCathode.LedDimColor = System.Drawing.Color.FromArgb(20, 0, 0, 0);
            indicatorDCCathode.Location.X = 0F;
            indicatorDCCathode.Location.Y = 0F;
            indicatorDCCathode.Name = "Indicator1";
            indicatorDCCathode.ShowDecimalPoint = true;
            indicatorDCCathode.ShowLeadingZeros = false;
            indicatorDCCathode.Size.Height = 99F;
            indicatorDCCathode.Size.Width = 99F;
            indicatorDCCathode.Value = 13.81;
            this.gaugeDCCathode.NumericIndicators.Add(indicatorDCCathode);
            this.gaugeDCCathode.RefreshRate = 2D;
            this.gaugeDCCathode.Size = new System.Drawing.Size(200, 60);
            this.gaugeDCCathode.TabIndex = 19;
            valueDCCathode.Name = "Default";
            this.gaugeDCCathode.Values.Add(valueDCCathode);
            // 
            // gaugeTemp
            // 
            this.gaugeTemp.BackFrame.BackColor = System.Drawing.Color.Empty;
            this.gaugeTemp.BackFrame.BackGradientEndColor = System.Drawing.Color.Empty;
            this.gaugeTemp.BackFrame.BackGradientType = Dundas.Gauges.WinControl.GradientType.None;
            this.gaugeTemp.BackFrame.BorderColor = System.Drawing.Color.DimGray;
            this.gaugeTemp.BackFrame.BorderWidth = 1;
            this.gaugeTemp.BackFrame.FrameColor = System.Drawing.Color.Black;
            this.gaugeTemp.BackFrame.FrameGradientEndColor = System.Drawing.Color.Black;
            this.gaugeTemp.BackFrame.FrameShape = Dundas.Gauges.WinControl.BackFrameShape.Rectangular;
            this.gaugeTemp.BackFrame.FrameStyle = Dundas.Gauges.WinControl.BackFrameStyle.Simple;
            this.gaugeTemp.BackFrame.FrameWidth = 0F;
            this.gaugeTemp.InternalBackgroundPaint = false;
            this.gaugeTemp.Location = new System.Drawing.Point(232, 60);
            this.gaugeTemp.Name = "gaugeTemp";
            indicatorTemp.BackColor = System.Drawing.Color.FromArgb(99, 135, 206, 250);
            indicatorTemp.BackGradientEndColor = System.Drawing.Color.Gray;
            indicatorTemp.BackGradientType = Dundas.Gauges.WinControl.GradientType.None;
            indicatorTemp.BorderColor = System.Drawing.Color.Black;
            indicatorTemp.BorderWidth = 0;
            indicatorTemp.DecimalColor = System.Drawing.Color.Black;
            indicatorTemp.DigitColor = System.Drawing.Color.Black;
            indicatorTemp.Digits = 4;
            indicatorTemp.IndicatorStyle = Dundas.Gauges.WinControl.NumericIndicatorStyle.Mechanical;
            indicatorTemp.LedDimColor = System.Drawing.Color.FromArgb(20, 0, 0, 0);
            indicatorTemp.Location.X = 0F;
            indicatorTemp.Location.Y = 0F;
            indicatorTemp.Name = "Indicator1";
            indicatorTemp.ShowDecimalPoint = true;
            indicatorTemp.ShowLeadingZeros = false;
            indicatorTemp.Size.Height = 99F;
            indicatorTemp.Size.Width = 99F;
            indicatorTemp.Value = 13.81;
            this.gaugeTemp.NumericIndicators.Add(indicatorTemp);
            this.gaugeTemp.RefreshRate = 2D;
            this.gaugeTemp.Size = new System.Drawing.Size(200, 60);
            this.gaugeTemp.TabIndex = 18;
            valueTemp.Name = "Default";
            this.gaugeTemp.Values.Add(valueTemp);
            // 
            // TouchSysVoltages
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 600);
            this.ControlBox = false;
            this.Controls.Add(this.gb_SysVoltages);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "TouchSysVoltages";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "TouchHousekeeping";
            this.TopMost = true;
            this.gb_SysVoltages.ResumeLayout(false);
            this.gb_SysVoltages.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gaugeACCathode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gaugeKVCathode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gaugeKVAnode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gaugeLVPS_neg)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gaugeLVPS_pos)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gaugeDCAnode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gaugeACAnode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gaugeDCCathode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gaugeTemp)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion
        private System.ComponentModel.IContainer components = null;

		public TouchSysVoltages()
		{
            InitializeComponent();
            // This runs after InitializeComponent so the shared TouchScreen colour overrides the
            // designer's background.
            BackColor = TouchScreen.globalFormColor;
        }

        private void btn_Close_Click(object sender, EventArgs e)
        {
            // The form has no border or control box, so this button is its only shown way to be
            // dismissed.
            this.Hide();
        }
	}
}
