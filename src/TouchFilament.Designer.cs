namespace XRV
{
    partial class TouchFilament
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            Dundas.Gauges.WinControl.LinearGauge linearGauge1 = new Dundas.Gauges.WinControl.LinearGauge();
            Dundas.Gauges.WinControl.LinearPointer linearPointer1 = new Dundas.Gauges.WinControl.LinearPointer();
            Dundas.Gauges.WinControl.LinearScale linearScale1 = new Dundas.Gauges.WinControl.LinearScale();
            Dundas.Gauges.WinControl.NumericIndicator numericIndicator1 = new Dundas.Gauges.WinControl.NumericIndicator();
            Dundas.Gauges.WinControl.NumericIndicator numericIndicator2 = new Dundas.Gauges.WinControl.NumericIndicator();
            Dundas.Gauges.WinControl.InputValue inputValue1 = new Dundas.Gauges.WinControl.InputValue();
            Dundas.Gauges.WinControl.CalculatedValueMin calculatedValueMin1 = new Dundas.Gauges.WinControl.CalculatedValueMin();
            Dundas.Gauges.WinControl.CalculatedValueMax calculatedValueMax1 = new Dundas.Gauges.WinControl.CalculatedValueMax();
            this.guage_FilamentLarge = new Dundas.Gauges.WinControl.GaugeContainer();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.btn_FilOnOffControl = new System.Windows.Forms.Button();
            this.btn_Close = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.guage_FilamentLarge)).BeginInit();
            this.groupBox8.SuspendLayout();
            this.SuspendLayout();
            // 
            // guage_FilamentLarge
            // 
            this.guage_FilamentLarge.AutoLayout = false;
            this.guage_FilamentLarge.BackColor = System.Drawing.Color.Transparent;
            this.guage_FilamentLarge.BackFrame.BackColor = System.Drawing.Color.LightGray;
            this.guage_FilamentLarge.BackFrame.BackGradientType = Dundas.Gauges.WinControl.GradientType.None;
            this.guage_FilamentLarge.BackFrame.BorderWidth = 1;
            this.guage_FilamentLarge.BackFrame.FrameColor = System.Drawing.Color.Empty;
            this.guage_FilamentLarge.BackFrame.FrameGradientEndColor = System.Drawing.Color.Empty;
            this.guage_FilamentLarge.BackFrame.FrameGradientType = Dundas.Gauges.WinControl.GradientType.None;
            this.guage_FilamentLarge.BackFrame.FrameShape = Dundas.Gauges.WinControl.BackFrameShape.Rectangular;
            this.guage_FilamentLarge.BackFrame.FrameStyle = Dundas.Gauges.WinControl.BackFrameStyle.Simple;
            this.guage_FilamentLarge.BackFrame.FrameWidth = 3F;
            this.guage_FilamentLarge.InternalBackgroundPaint = false;
            linearGauge1.BackFrame.BackColor = System.Drawing.Color.FromArgb(99, 135, 206, 250);
            linearGauge1.BackFrame.BackGradientType = Dundas.Gauges.WinControl.GradientType.None;
            linearGauge1.BackFrame.FrameColor = System.Drawing.Color.Black;
            linearGauge1.BackFrame.FrameGradientEndColor = System.Drawing.Color.Black;
            linearGauge1.BackFrame.FrameGradientType = Dundas.Gauges.WinControl.GradientType.None;
            linearGauge1.BackFrame.FrameShape = Dundas.Gauges.WinControl.BackFrameShape.Rectangular;
            linearGauge1.BackFrame.FrameStyle = Dundas.Gauges.WinControl.BackFrameStyle.Edged;
            linearGauge1.BackFrame.FrameWidth = 0F;
            linearGauge1.Location.X = 0F;
            linearGauge1.Location.Y = 0F;
            linearGauge1.Name = "Default";
            linearPointer1.BorderWidth = 2;
            linearPointer1.DistanceFromScale = 6F;
            linearPointer1.FillColor = System.Drawing.Color.Black;
            linearPointer1.FillGradientEndColor = System.Drawing.Color.Black;
            linearPointer1.FillGradientType = Dundas.Gauges.WinControl.GradientType.LeftRight;
            linearPointer1.Interactive = true;
            linearPointer1.Name = "Default";
            linearPointer1.ShadowOffset = 0F;
            linearPointer1.SnappingInterval = 1D;
            linearPointer1.ThermometerBackColor = System.Drawing.Color.Empty;
            linearPointer1.ThermometerBackGradientEndColor = System.Drawing.Color.Empty;
            linearPointer1.Value = 0D;
            linearPointer1.ValueSource = "Default";
            linearGauge1.Pointers.Add(linearPointer1);
            linearScale1.FillColor = System.Drawing.Color.Black;
            linearScale1.LabelStyle.DistanceFromScale = 0.5F;
            linearScale1.LabelStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F);
            linearScale1.LabelStyle.FormatString = "#A";
            linearScale1.MajorTickMark.BorderWidth = 0;
            linearScale1.MajorTickMark.FillColor = System.Drawing.Color.Black;
            linearScale1.MajorTickMark.Placement = Dundas.Gauges.WinControl.Placement.Cross;
            linearScale1.MajorTickMark.Width = 0.5F;
            linearScale1.Maximum = 6D;
            linearScale1.MinorTickMark.BorderWidth = 0;
            linearScale1.MinorTickMark.FillColor = System.Drawing.Color.Black;
            linearScale1.MinorTickMark.Length = 10F;
            linearScale1.MinorTickMark.Placement = Dundas.Gauges.WinControl.Placement.Cross;
            linearScale1.MinorTickMark.Width = 0.5F;
            linearScale1.Name = "Default";
            linearScale1.Position = 78F;
            linearScale1.ShadowOffset = 0F;
            linearScale1.Width = 0.5F;
            linearGauge1.Scales.Add(linearScale1);
            linearGauge1.Size.Height = 100F;
            linearGauge1.Size.Width = 100F;
            this.guage_FilamentLarge.LinearGauges.Add(linearGauge1);
            this.guage_FilamentLarge.Location = new System.Drawing.Point(19, 181);
            this.guage_FilamentLarge.Name = "guage_FilamentLarge";
            numericIndicator1.BackColor = System.Drawing.Color.Transparent;
            numericIndicator1.BackGradientType = Dundas.Gauges.WinControl.GradientType.None;
            numericIndicator1.BorderWidth = 0;
            numericIndicator1.DecimalColor = System.Drawing.Color.Black;
            numericIndicator1.DigitColor = System.Drawing.Color.Black;
            numericIndicator1.Digits = 2;
            numericIndicator1.Font = new System.Drawing.Font("Microsoft Sans Serif", 21.75F);
            numericIndicator1.FontUnit = Dundas.Gauges.WinControl.FontUnit.Default;
            numericIndicator1.IndicatorStyle = Dundas.Gauges.WinControl.NumericIndicatorStyle.Digital7Segment;
            numericIndicator1.LedDimColor = System.Drawing.Color.FromArgb(20, 0, 0, 0);
            numericIndicator1.Location.X = 4.3F;
            numericIndicator1.Location.Y = 20F;
            numericIndicator1.Minimum = 0D;
            numericIndicator1.Name = "Voltage";
            numericIndicator1.Parent = "LinearGauges.Default";
            numericIndicator1.RefreshRate = 2F;
            numericIndicator1.ShowDecimalPoint = true;
            numericIndicator1.Size.Height = 53.3F;
            numericIndicator1.Size.Width = 90.4F;
            numericIndicator1.Value = 0D;
            numericIndicator2.BackColor = System.Drawing.Color.Transparent;
            numericIndicator2.BackGradientType = Dundas.Gauges.WinControl.GradientType.None;
            numericIndicator2.BorderWidth = 0;
            numericIndicator2.DecimalColor = System.Drawing.Color.Black;
            numericIndicator2.DigitColor = System.Drawing.Color.Black;
            numericIndicator2.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            numericIndicator2.FormatString = "Filament";
            numericIndicator2.IndicatorStyle = Dundas.Gauges.WinControl.NumericIndicatorStyle.Digital7Segment;
            numericIndicator2.LedDimColor = System.Drawing.Color.FromArgb(20, 0, 0, 0);
            numericIndicator2.Location.X = 3F;
            numericIndicator2.Location.Y = 7.2F;
            numericIndicator2.Name = "MinVoltage";
            numericIndicator2.Parent = "LinearGauges.Default";
            numericIndicator2.RefreshRate = 2F;
            numericIndicator2.ShowDecimalPoint = true;
            numericIndicator2.ShowLeadingZeros = false;
            numericIndicator2.ShowSign = Dundas.Gauges.WinControl.ShowSign.None;
            numericIndicator2.Size.Height = 16F;
            numericIndicator2.Size.Width = 70F;
            numericIndicator2.Value = 0D;
            this.guage_FilamentLarge.NumericIndicators.Add(numericIndicator1);
            this.guage_FilamentLarge.NumericIndicators.Add(numericIndicator2);
            this.guage_FilamentLarge.ShadowIntensity = 35F;
            this.guage_FilamentLarge.Size = new System.Drawing.Size(609, 239);
            this.guage_FilamentLarge.TabIndex = 266;
            calculatedValueMin1.BaseValueName = "Default";
            calculatedValueMin1.Name = "Min1";
            calculatedValueMin1.Period = 2L;
            calculatedValueMin1.PeriodType = Dundas.Gauges.WinControl.DurationType.Milliseconds;
            calculatedValueMax1.BaseValueName = "Default";
            calculatedValueMax1.Name = "Max1";
            calculatedValueMax1.Period = 2L;
            calculatedValueMax1.PeriodType = Dundas.Gauges.WinControl.DurationType.Milliseconds;
            inputValue1.CalculatedValues.Add(calculatedValueMin1);
            inputValue1.CalculatedValues.Add(calculatedValueMax1);
            inputValue1.Name = "Default";
            inputValue1.Value = 4.107142984867096D;
            this.guage_FilamentLarge.Values.Add(inputValue1);
            // 
            // groupBox8
            // 
            this.groupBox8.Controls.Add(this.btn_FilOnOffControl);
            this.groupBox8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox8.ForeColor = System.Drawing.Color.Black;
            this.groupBox8.Location = new System.Drawing.Point(634, 181);
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.Size = new System.Drawing.Size(148, 239);
            this.groupBox8.TabIndex = 265;
            this.groupBox8.TabStop = false;
            this.groupBox8.Text = "Filament Control";
            // 
            // btn_FilOnOffControl
            // 
            this.btn_FilOnOffControl.BackgroundImage = global::XRV.Properties.Resources.Joesoffswitch;
            this.btn_FilOnOffControl.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btn_FilOnOffControl.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_FilOnOffControl.Location = new System.Drawing.Point(6, 20);
            this.btn_FilOnOffControl.Name = "btn_FilOnOffControl";
            this.btn_FilOnOffControl.Size = new System.Drawing.Size(136, 213);
            this.btn_FilOnOffControl.TabIndex = 218;
            this.btn_FilOnOffControl.Tag = "Off";
            this.btn_FilOnOffControl.Text = "Off";
            this.btn_FilOnOffControl.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btn_FilOnOffControl.UseVisualStyleBackColor = true;
            this.btn_FilOnOffControl.Click += new System.EventHandler(this.btn_FilOnOffControl_Click);
            // 
            // btn_Close
            // 
            this.btn_Close.Font = new System.Drawing.Font("Microsoft Sans Serif", 18.25F);
            this.btn_Close.Location = new System.Drawing.Point(634, 538);
            this.btn_Close.Name = "btn_Close";
            this.btn_Close.Size = new System.Drawing.Size(136, 50);
            this.btn_Close.TabIndex = 267;
            this.btn_Close.Text = "Close";
            this.btn_Close.UseVisualStyleBackColor = true;
            this.btn_Close.Click += new System.EventHandler(this.btn_Close_Click);
            // 
            // TouchFilament
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 600);
            this.ControlBox = false;
            this.Controls.Add(this.btn_Close);
            this.Controls.Add(this.guage_FilamentLarge);
            this.Controls.Add(this.groupBox8);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "TouchFilament";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "TouchFilament";
            this.TopMost = true;
            ((System.ComponentModel.ISupportInitialize)(this.guage_FilamentLarge)).EndInit();
            this.groupBox8.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        public Dundas.Gauges.WinControl.GaugeContainer guage_FilamentLarge;
        private System.Windows.Forms.GroupBox groupBox8;
        private System.Windows.Forms.Button btn_Close;
        public System.Windows.Forms.Button btn_FilOnOffControl;
    }
}
