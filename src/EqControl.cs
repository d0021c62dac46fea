/*
 * Wraps one equaliser channel as a composite control with three numeric boxes for gain, cut-off
 * frequency and Q, a vertical track bar and a bypass button. The bar edits whichever quantity
 * _valuetype selects: Gain and Q are stored there as value ×100 and Fc as log10(Hz) ×100000.
 * ValueType should therefore be set before range or value properties whose bar updates depend on
 * it. Edits come from the boxes, from dragging or wheeling the bar, or from the public properties.
 * Each path updates the cached _gain, _fc or _q, mirrors the value to the other widget, and raises
 * ValueChanged only when the cached value really differs. _valtype separately records the last box
 * clicked and is reported with left/right key presses.
 */
using System.Windows.Forms;
using System;
using System.Drawing;
using System.ComponentModel;
using WinCtls;

namespace AppClient
{
    /// <summary>
    /// 音频均衡器通道图形控件
    /// </summary>
    public partial class EqControl : PictureBox
    {
        #region 事件定义
        /// <summary>
        /// 按键盘的左右键时触发
        /// </summary>
        [Description("按键盘的左右键时触发"), Category("附加属性")]
        public event EventHandler<PKeyEventArgs> PredLrKeyed;
        /// <summary>
        /// Bypass按钮事件
        /// </summary>
        [Description("Bypass按钮事件"), Category("附加属性")]
        public event EventHandler BypassButtonClick;
        /// <summary>
        /// 控件的Value值改变时触发
        /// </summary>
        [Description("控件的Value值改变时触发"), Category("附加属性")]
        public event EventHandler ValueChanged;
        /// <summary>
        /// 点击TrackBar上的画片松开鼠标时触发
        /// </summary>
        [Description("点击TrackBar上的画片松开鼠标时触发"), Category("附加属性")]
        public event MouseEventHandler BarMouseUp;
        /// <summary>
        /// 在TrackBar的滑片上滑动鼠标时触发
        /// </summary>
        [Description("在TrackBar的滑片上滑动鼠标时触发"), Category("附加属性")]
        public event MouseEventHandler BarMouseMove;
        #endregion

        #region 类公共成员
        /// <summary>
        /// 构造函数
        /// </summary>
        public EqControl()
        {
            // ---------------------
            // 本控件样式设置
            // ---------------------
            this.SetStyle(ControlStyles.UserPaint |
                ControlStyles.ResizeRedraw |
                ControlStyles.SupportsTransparentBackColor |
                ControlStyles.AllPaintingInWmPaint |
                ControlStyles.DoubleBuffer |
                ControlStyles.OptimizedDoubleBuffer, true);

            //--------------------
            // 初始化组件
            //--------------------
            InitializeComponent();

            // 为控件设置样式
            UpdateStyles();

            // -------------------
            // 事件关联
            // --------------------
            tBar.Scroll += new System.EventHandler(tBar_Scroll);
            // Mouse up and mouse move on the bar are re-raised as BarMouseUp and BarMouseMove,
            // with this control as sender.
            tBar.MouseUp += new System.Windows.Forms.MouseEventHandler(tBar_MouseUp);
            tBar.MouseMove += new System.Windows.Forms.MouseEventHandler(tBar_MouseMove);
            // Wheel steps use the increment of the box matching the current ValueType; see
            // tBar_MouseWheel.
            tBar.MouseWheel += new MouseEventHandler(tBar_MouseWheel);

            btn_Bp.Click += new EventHandler(btn_Bypass_Click);
            // Each box reports its own edits through ValueChanged; those handlers keep the cached
            // fields and the bar in step.
            upText_Fc.ValueChanged += new EventHandler(upText_Fc_ValueChanged);
            upText_Gain.ValueChanged += new EventHandler(upText_Gain_ValueChanged);
            upText_Q.ValueChanged += new EventHandler(upText_Q_ValueChanged);
            // All three boxes share one focus handler that marks the channel active and forwards
            // focus to this control's GotFocus.
            upText_Fc.GotFocus += new EventHandler(upText_GotFocus);
            upText_Gain.GotFocus += new EventHandler(upText_GotFocus);
            upText_Q.GotFocus += new EventHandler(upText_GotFocus);
            // Every child gets the same MouseDown handler, including the bar and the bypass
            // button; only the three boxes change _valtype there, the others just set Activity.
            // Children added after construction are not hooked.
            foreach (Control c in Controls)
            {
                c.MouseDown += new MouseEventHandler(c_MouseDown);
            }
            // 初始化显示值
            upText_Gain.Places = 1;
            // These assignments replace the designer's "dB" units and Fc's one decimal place, so
            // the boxes show bare numbers and Fc shows whole hertz.
            upText_Gain.Unit = "";
            upText_Fc.Places = 0;
            upText_Fc.Unit = "";
            upText_Q.Places = 2;
            upText_Q.Unit = "";
            upText_Gain.ForeColor = Color.DarkGray;
            upText_Fc.ForeColor = Color.DarkGray;
            upText_Q.ForeColor = Color.DarkGray;
        }

        /// <summary>
        /// 控件的值类型，取值：Gain、Fc和Q三种，不能设为ValueType.None
        /// </summary>
        public ValueType ValType
        {
            get
            {
                return _valtype;
            }
            set
            {
                // Only recorded here; it labels the PredLrKeyed arguments and does not change
                // which quantity the bar edits, which is ValueType's job.
                _valtype = value;
            }
        }

        /// <summary>
        /// 当前控件的值类型，取值：Gain、Fc和Q三种，不能设为ValueType.None
        /// 注意：比如说设为ValTye=ValueType.Fc，然后取或设定Gain值，这时仍无效果
        /// </summary>
        public ValueType ValueType
        {
            get
            {
                return _valuetype;
            }
            set
            {
                // Each assignment rebuilds the bar's range and position from the matching box, so
                // the bar represents one quantity at a time; any other enum value leaves the bar
                // untouched.
                _valuetype = value;

                switch (_valuetype)
                {
                    case ValueType.Gain:
                        {
                            // The designer gain range of −15..15 dB gives positions −1500..1500,
                            // and 2.5 dB sits at 250.
                            tBar.Maximum = Convert.ToInt32((upText_Gain.MaxValue) * 100);
                            tBar.Minimum = Convert.ToInt32((upText_Gain.MinValue) * 100);
                            tBar.Value = Convert.ToInt32(upText_Gain.Value * 100);
                            break;
                        }
                    case ValueType.Fc:
                        {
                            // Fc positions are log10(Hz) rounded to five decimals, then ×100000:
                            // 20000 Hz gives 4.30103 → 430103, 20 Hz gives 130103, and 1000 Hz
                            // gives 300000. The same string rounding is used wherever this file
                            // turns hertz into a position.
                            float f = float.Parse(Math.Log10(upText_Fc.MaxValue).ToString("0.00000"));
                            tBar.Maximum = Convert.ToInt32(f * 100000);

                            float f1 = float.Parse(Math.Log10(upText_Fc.MinValue).ToString("0.00000"));
                            tBar.Minimum = Convert.ToInt32(f1 * 100000);

                            float f2 = float.Parse(Math.Log10(upText_Fc.Value).ToString("0.00000"));
                            tBar.Value = Convert.ToInt32(f2 * 100000);
                            break;
                        }
                    case ValueType.Q:
                        {
                            // Q uses the ×100 scale, so the designer's 0.3..50 becomes 30..5000.
                            tBar.Maximum = Convert.ToInt32((upText_Q.MaxValue) * 100);
                            tBar.Minimum = Convert.ToInt32((upText_Q.MinValue) * 100);
                            tBar.Value = Convert.ToInt32(upText_Q.Value * 100);
                            break;
                        }
                }
            }
        }

        /// <summary>
        /// 最大值，当前控件值类型为Gain则此值作用于增益，否则作用于频率
        /// </summary>
        [Description("最大值"), Category("附加属性")]
        public float MaxValue
        {
            get
            {
                // The getter refreshes the cache from the box of the current type; for any other
                // enum value it returns whatever was cached last.
                switch (_valuetype)
                {
                    case ValueType.Gain:
                        {
                            _maxValue = upText_Gain.MaxValue;
                            break;
                        }
                    case ValueType.Fc:
                        {
                            _maxValue = upText_Fc.MaxValue;
                            break;
                        }
                    case ValueType.Q:
                        {
                            _maxValue = upText_Q.MaxValue;
                            break;
                        }
                }
                return _maxValue;
            }
            set
            {
                // The bar limit is set first, in the units that ValueType uses. The cached value
                // is then clamped down to the new limit, and the box gets its new maximum before
                // its value, so the box is never handed a value above its bound.
                _maxValue = value;  

                //模拟量滑条最大值
                // Fc的滑条按频率的对数（log10(Hz) x100000）工作，与ValueType的设定一致
                tBar.Maximum = _valuetype == ValueType.Fc ? Convert.ToInt32(float.Parse(Math.Log10(_maxValue).ToString("0.00000")) * 100000) : Convert.ToInt32(_maxValue * 100);

                switch (_valuetype)
                {
                    case ValueType.Gain:
                        {
                            if (_gain > _maxValue) _gain = _maxValue;

                            upText_Gain.MaxValue = _maxValue;
                            upText_Gain.Value = _gain;
                            break;
                        }
                    case ValueType.Fc:
                        {
                            // Fc is whole hertz, so a fractional limit is rounded when clamping: a
                            // MaxValue of 15000.2 clamps _fc to 15000.
                            if (_fc > _maxValue) _fc = Convert.ToUInt32(_maxValue);

                            upText_Fc.MaxValue = _maxValue;
                            upText_Fc.Value = _fc;
                            break;
                        }
                    case ValueType.Q:
                        {
                            if (_q > _maxValue) _q = _maxValue;

                            upText_Q.MaxValue = _maxValue;
                            upText_Q.Value = _q;
                            break;
                        }
                }
            }
        }

        /// <summary>
        /// 最小值，当前控件值类型为Gain则此值作用于增益，否则作用于频率
        /// </summary>
        [Description("最小值"), Category("附加属性")]
        public float MinValue
        {
            get
            {
                switch (_valuetype)
                {
                    case ValueType.Gain:
                        {
                            _minValue = upText_Gain.MinValue;
                            break;
                        }
                    case ValueType.Fc:
                        {
                            _minValue = upText_Fc.MinValue;
                            break;
                        }
                    case ValueType.Q:
                        {
                            _minValue = upText_Q.MinValue;
                            break;
                        }
                }
                return _minValue;
            }
            set
            {
                // Mirror of MaxValue: it sets the bar's lower bound, clamps the cached value up to
                // it, then updates the box bound and value in that order.
                _minValue = value;

                //更改模拟量滑条最小值
                tBar.Minimum = _valuetype == ValueType.Fc ? Convert.ToInt32(float.Parse(Math.Log10(_minValue).ToString("0.00000")) * 100000) : Convert.ToInt32(_minValue * 100);

                switch (_valuetype)
                {
                    case ValueType.Gain:
                        {
                            if (_gain < _minValue) _gain = _minValue;
                            upText_Gain.MinValue = _minValue;
                            upText_Gain.Value = _gain;
                            break;
                        }
                    case ValueType.Fc:
                        {
                            // As with the maximum, a fractional minimum is rounded to whole hertz
                            // before it is stored in _fc.
                            if (_fc < _minValue) _fc = Convert.ToUInt32(_minValue);
                            upText_Fc.MinValue = _minValue;
                            upText_Fc.Value = _fc;
                            break;
                        }
                    case ValueType.Q:
                        {
                            if (_q < _minValue) _q = _minValue;
                            upText_Q.MinValue = _minValue;
                            upText_Q.Value = _q;
                            break;
                        }
                }
            }
        }

        /// <summary>
        /// 设置或读取Q值的最大值
        /// </summary>
        public float MaxQ
        {
            // Only the box bounds change; the bar's Q range is recomputed from them on the next
            // ValueType assignment.
            get { return upText_Q.MaxValue; }
            set { upText_Q.MaxValue = value; }
        }

        /// <summary>
        /// 设置或读取Q值的最小值
        /// </summary>
        public float MinQ
        {
            get { return upText_Q.MinValue; }
            set { upText_Q.MinValue = value; }
        }

        /// <summary>
        /// 增益,dB
        /// </summary>
        [Description("增益"), Category("附加属性")]
        public float Gain
        {
            get
            {
                return _gain;
            }
            set
            {
                // The field is written before the box. If the box reports the change back through
                // upText_Gain_ValueChanged, that handler sees no difference and does not raise
                // ValueChanged.
                _gain = value;                
                upText_Gain.Value = _gain;
                if (_valuetype == ValueType.Gain)
                {
                    // The bar follows only while it is editing gain.
                    tBar.Value = Convert.ToInt32(_gain * 100);
                }
            }
        }

        /// <summary>
        /// 增益，设置或读取值放大100倍，单位:dB
        /// </summary>
        public short DevGain
        {
            // Device units are hundredths of a dB, so 250 corresponds to 2.5 dB. Convert.ToInt16
            // rounds, and it throws OverflowException beyond ±327.67 dB.
            get { return Convert.ToInt16(_gain * 100); }
            set { Gain = value / 100.0f; }
        }

        /// <summary>
        /// 截频率值
        /// </summary>
        [Description("频率值"), Category("附加属性")]
        public uint Fc
        {
            get
            {
                return _fc;
            }
            set
            {
                // Same write-field-then-box order as Gain. The bar position is derived from the
                // box's value rather than from the field.
                _fc = value;
                upText_Fc.Value = _fc;                
                if (_valuetype == ValueType.Fc)
                {
                    //调整滚动条
                    float f = float.Parse(Math.Log10(upText_Fc.Value).ToString("0.00000"));
                    tBar.Value = Convert.ToInt32(f * 100000);
                }
            }
        }

        /// <summary>
        /// 截频率值, Hz
        /// </summary>
        public ushort DevFc
        {
            // Convert.ToUInt16 throws OverflowException above 65535 Hz; the designer range of
            // 20..20000 fits.
            get { return Convert.ToUInt16(_fc); }
            set { Fc = Convert.ToUInt32(value); }
        }

        /// <summary>
        /// Q值, dB
        /// </summary>
        [Description("Q值"), Category("附加属性")]
        public float Q
        {
            get
            {
                return _q;
            }
            set
            {
                // Same order as Gain: the field first, so an echo from the box's ValueChanged is
                // not reported again.
                _q = value;
                //更改控件显示
                upText_Q.Value = _q;
                if (_valuetype == ValueType.Q)
                {
                    //调整滚动条位置
                    tBar.Value = Convert.ToInt32(_q * 100);
                }
            }
        }

        /// <summary>
        /// Q值，设置或读取值放大100倍，单位:dB
        /// </summary>
        public short DevQ
        {
            // Hundredths again: a DevQ of 127 corresponds to a Q of 1.27.
            get { return Convert.ToInt16(_q * 100); }
            set { Q = value / 100.0f; }
        }

        /// <summary>
        /// 联调模式设置,默认为false
        /// </summary>
        [DefaultValue(typeof(bool)), Description("指示当前是否联调模式"), Category("附加属性")]
        public byte Bypass
        {
            get
            {
                return _bypass;
            }
            set
            {
                // A value of 1 paints the button dark grey (30,30,30); any other value paints it
                // semi-transparent green (alpha 150).
                _bypass = value;
                btn_Bp.BaseColor = _bypass == 1 ? Color.FromArgb(30, 30, 30) : Color.FromArgb(150, 0, 192, 0);
            }
        }

        /// <summary>
        /// 鼠标滚轮滚动时的步进值
        /// </summary>
        [Description("鼠标滚轮滚动时的步进值"), Category("附加属性")]
        public float MouseWheelIncrement
        {
            get { return _mouseWheelIncrement; }

            set
            {
                // Non-positive steps are ignored. A valid step goes only to the box of the current
                // ValueType, and the getter returns this field rather than reading a box.
                if (value <= 0f) return;

                _mouseWheelIncrement = value;
                switch (_valuetype)
                {
                    case ValueType.Gain: { upText_Gain.MouseWheelIncrement = _mouseWheelIncrement; break; }
                    case ValueType.Fc: { upText_Fc.MouseWheelIncrement = _mouseWheelIncrement; break; }
                    case ValueType.Q: { upText_Q.MouseWheelIncrement = _mouseWheelIncrement; break; }
                }
            }
        }

        /// <summary>
        /// 键盘左右键的步进值
        /// </summary>
        [Description("键盘左右键的步进值"), Category("附加属性")]
        public float LeftRightKeyIncrement
        {
            get
            {
                // Unlike MouseWheelIncrement, the getter refreshes the field from the current box,
                // so it reflects that box after ValueType changes.
                switch (_valuetype)
                {
                    case ValueType.Gain: { _leftRightKeyIncrement = upText_Gain.LeftRightKeyIncrement; break; }
                    case ValueType.Fc: { _leftRightKeyIncrement = upText_Fc.LeftRightKeyIncrement; break; }
                    case ValueType.Q: { _leftRightKeyIncrement = upText_Q.LeftRightKeyIncrement; break; }
                }
                return _leftRightKeyIncrement;
            }
            set
            {
                // Zero or negative steps are dropped, and the previous step stays in force.
                if (value <= 0) return;

                _leftRightKeyIncrement = value;
                switch (_valuetype)
                {
                    case ValueType.Gain: { upText_Gain.LeftRightKeyIncrement = _leftRightKeyIncrement; break; }
                    case ValueType.Fc: { upText_Fc.LeftRightKeyIncrement = _leftRightKeyIncrement; break; }
                    case ValueType.Q: { upText_Q.LeftRightKeyIncrement = _leftRightKeyIncrement; break; }
                }
            }
        }

        /// <summary>
        /// 键盘上下键的步进值
        /// </summary>
        [Description("键盘上下键的步进值"), Category("附加属性")]
        public float UpDownKeyIncrement
        {
            get
            {
                switch (_valuetype)
                {
                    case ValueType.Gain: { _upDownKeyIncrement = upText_Gain.UpDownKeyIncrement; break; }
                    case ValueType.Fc: { _upDownKeyIncrement = upText_Fc.UpDownKeyIncrement; break; }
                    case ValueType.Q: { _upDownKeyIncrement = upText_Q.UpDownKeyIncrement; break; }
                }
                return _upDownKeyIncrement;
            }
            set
            {
                // Same rule as the left/right step: non-positive values are ignored, and a valid
                // one is applied only to the current box.
                if (value <= 0) return;

                _upDownKeyIncrement = value;
                switch (_valuetype)
                {
                    case ValueType.Gain: { upText_Gain.UpDownKeyIncrement = _upDownKeyIncrement; break; }
                    case ValueType.Fc: { upText_Fc.UpDownKeyIncrement = _upDownKeyIncrement; break; }
                    case ValueType.Q: { upText_Q.UpDownKeyIncrement = _upDownKeyIncrement; break; }
                }
            }
        }

        /// <summary>
        /// 双击鼠标时的复位值
        /// </summary>
        [Description("双击鼠标时的复位值"), Category("附加属性")]
        public float DefaultValue
        {
            get { return _defaultValue; }
            set
            {
                _defaultValue = value;
                // The value is scaled by 100 like gain and Q positions, so 1.5 becomes 150,
                // whatever the current ValueType is.
                tBar.DefaultValue = Convert.ToInt32(_defaultValue * 100);
            }
        }

        /// <summary>
        /// 是否参量均衡模式
        /// </summary>
        [Description("是否参量均衡模式"), Category("附加属性")]
        public bool Peq
        {
            get { return _peq; }
            set
            {
                _peq = value;
                // Graphic-EQ mode (false) disables the Fc and Q boxes, removes them from tab order
                // and forces the bar onto gain. Turning it back on re-enables them but leaves
                // ValueType as Gain.
                upText_Fc.Enabled = _peq;
                upText_Q.Enabled = _peq;
                upText_Fc.TabStop = _peq;
                upText_Q.TabStop = _peq;
                if (!_peq)
                {
                    ValueType = ValueType.Gain;
                }
            }
        }

        /// <summary>
        /// 指示控件是否获得焦点
        /// </summary>
        [Description("指示控件是否获得焦点"), Category("附加属性")]
        public bool Activity
        {
            get { return _activity; }
            set
            {
                _activity = value;
                // The bar draws its active look from this flag, so it is repainted at once.
                tBar.Activity = _activity;
                this.tBar.Invalidate();
            }
        }
        /// <summary>
        /// 显示文本
        /// </summary>
        public string IndexText
        {
            get { return _indexText; }
            set
            {
                _indexText = value;
                // Invalidate(false) repaints only this control's own surface, where OnPaint draws
                // the label, and not its children.
                this.Invalidate(false);
            }
        }

        /// <summary>
        /// 控件文本字体
        /// </summary>
        public Font TextFont
        {
            get { return _textFont; }
            set
            {
                _textFont = value;
                this.Invalidate(false);
            }
        }

        /// <summary>
        /// 设置数字调音控件2中域增益的焦点
        /// </summary>
        public void SetGainFouse()
        {
            upText_Gain.SetFocus();
        }

        /// <summary>
        /// 本控件的Bypass按钮点击事件处理
        /// </summary>
        private void btn_Bypass_Click(object sender, EventArgs e)
        {
            // base.OnClick raises this control's own Click first. The state then toggles between 0
            // and 1, with any other stored value becoming 1, and only after that is
            // BypassButtonClick raised, so its handlers read the new Bypass.
            base.OnClick(e);
            Bypass = _bypass == 1 ? (byte)0 : (byte)1; //value=1为获得焦点并感知为bypass无效，否则Bypass有效                       
            if (BypassButtonClick != null)
            {
                // 触发"Bypass按钮事件"
                BypassButtonClick(this, e);
            }
        }

        /// <summary>
        /// 增益值改变事件处理
        /// </summary>
        private void upText_Gain_ValueChanged(object sender, EventArgs e)
        {
            // The previous value is kept so that ValueChanged fires only on a real change; writes
            // made through the Gain property have already updated _gain and so do not fire it.
            float f = _gain;
            _gain = upText_Gain.Value;
            int a = Convert.ToInt32(_gain * 100);
            if (_valuetype == ValueType.Gain)
            {
                tBar.Value = a;
            }
            if (f != _gain)
            {
                if (ValueChanged != null)
                {
                    //触发"控件值改变事件"
                    ValueChanged(this, e);
                }
            }
        }

        /// <summary>
        /// 截频率值改变事件处理
        /// </summary>
        private void upText_Fc_ValueChanged(object sender, EventArgs e)
        {
            // _fc is widened to float for the comparison. The box value is rounded to whole hertz,
            // so a box change from 1000 to 1000.4 leaves _fc at 1000 and raises nothing.
            float f = _fc;
            _fc = Convert.ToUInt32(upText_Fc.Value);
            // Uses the same five-decimal log mapping as ValueType.
            if (_valuetype == ValueType.Fc)
            {
                // 调整滚动条
                float g = float.Parse(Math.Log10(_fc).ToString("0.00000"));
                tBar.Value = Convert.ToInt32(g * 100000);
            }
            if (f != _fc)
            {
                if (ValueChanged != null)
                {
                    //触发"控件值改变事件"
                    ValueChanged(this, e);
                }
            }
        }

        /// <summary>
        /// Q值改变事件处理
        /// </summary>
        private void upText_Q_ValueChanged(object sender, EventArgs e)
        {
            // Same pattern as gain: remember, update, move the bar only while it edits Q, then
            // compare.
            float f = _q;
            _q = upText_Q.Value;
            int a = Convert.ToInt32(_q * 100);
            if (_valuetype == ValueType.Q)
            {
                tBar.Value = a;
            }
            if (f != _q)
            {
                if (ValueChanged != null)
                {
                    ValueChanged(this, e);
                }
            }
        }

        /// <summary>
        /// 拖动TrackBar滑块时更新当前值
        /// </summary>
        /// <param name="sender">事件发送者</param>
        /// <param name="e">事件参数</param>
        private void tBar_Scroll(object sender, EventArgs e)
        {
            // Converts the bar position back to the edited quantity, stores it, pushes it into the
            // box and raises ValueChanged if the box value differed.
            string fmt = "0.0";
            float f = 0;
            switch (_valuetype)
            {
                case ValueType.Gain:
                    {
                        // 转换方程y=a+b*x，x为设备值，y为显示值                            
                        fmt="0.".PadRight(upText_Gain.Places+2,'0');  // 添加一个小数位显示
                        // fmt has Places zeros after the point, so Places 1 gives "0.0" and
                        // position 253 → 2.53 → "2.5" → 2.5 dB. Parsing the formatted text rounds
                        // the cached gain to the digits the box shows.
                        _gain = float.Parse((tBar.Value / 100.0f).ToString(fmt));

                        f = upText_Gain.Value;
                        upText_Gain.Value = _gain;
                        if (f != _gain && ValueChanged != null)
                        {
                            //触发"控件值改变事件"
                            ValueChanged(this, e);
                        }
                        break;
                    }
                case ValueType.Fc:
                    {
                        // The old box value is read before _fc is replaced, so it can be compared.
                        f = upText_Fc.Value;

                        // Inverse of the log mapping: position 300000 → 10^3.0 → "1000.0" → 1000
                        // Hz, and 430103 → about 20000 Hz. The text step rounds to one decimal
                        // before the conversion to whole hertz.
                        _fc = Convert.ToUInt32(float.Parse(Math.Pow(10, tBar.Value / 100000.0f).ToString("0.0")));
                        upText_Fc.Value = _fc;
                        if (f != _fc && ValueChanged != null)
                        {
                            //触发"控件值改变事件"
                            ValueChanged(this, e);
                        }
                        break;
                    }
                case ValueType.Q:
                    {
                        // Built another way, but it has the same shape as the gain format: Places
                        // 2 gives "0.00", so position 127 → 1.27.
                        fmt = "0."+new string('0',upText_Q.Places);
                        _q = float.Parse((tBar.Value / 100.0f).ToString(fmt));
                        f = upText_Q.Value;
                        upText_Q.Value = _q;

                        if (f != _q && ValueChanged != null)
                        {
                            //触发"控件值改变事件"
                            ValueChanged(this, e);
                        }
                        break;
                    }
            }
        }

        /// <summary>
        /// TrackBar上的画片松开鼠标时触发
        /// </summary>
        private void tBar_MouseUp(object sender, MouseEventArgs e)
        {
            // Re-raised with this control as sender, so listeners never see the inner bar.
            if (BarMouseUp != null) BarMouseUp(this, e);
        }

        /// <summary>
        /// 在TrackBar的滑片上滑动鼠标时触发
        /// </summary>
        private void tBar_MouseMove(object sender, MouseEventArgs e)
        {
            if (BarMouseMove != null) BarMouseMove(this, e);
        }

        /// <summary>
        /// 响应TrackBar上的鼠标滚轮操作事件
        /// </summary>
        private void tBar_MouseWheel(object sender, MouseEventArgs e)
        {
            // Works in two phases. First it computes a clamped new bar position from the wheel
            // direction, then it converts that position back to a value exactly as tBar_Scroll
            // does. Only the sign of Delta matters, so each event moves one step however far the
            // wheel turned.
            int i = tBar.Value;
            float f = upText_Fc.Value;
            if (e.Delta > 0)
            {
                switch (_valuetype)
                {
                    case ValueType.Gain:
                        {                            
                            // Gain and Q step in position units: an increment of 0.2 is 20
                            // positions, so 1490 + 20 = 1510 is clamped to a maximum of 1500.
                            i += Convert.ToInt32(upText_Gain.MouseWheelIncrement * 100);
                            if (i > tBar.Maximum) i = tBar.Maximum;
                            break;
                        }
                    case ValueType.Fc:
                        {
                            //先调整值计算出新滚动块位置，再据此查出新Fc值,详见tBar_Scroll()方法
                            f += upText_Fc.MouseWheelIncrement;
                            // Fc steps linearly in hertz from the box value and then maps to a log
                            // position: 1000 Hz + 2 → 1002 → log10 ≈ 3.00087 → 300087. The same
                            // hertz step therefore moves the bar further at low frequencies.
                            float fq = float.Parse(Math.Log10(f).ToString("0.00000"));
                            i = Convert.ToInt32(fq * 100000);
                            if (i > tBar.Maximum) i = tBar.Maximum;
                            break;
                        }
                    case ValueType.Q:
                        {
                            i += Convert.ToInt32(upText_Q.MouseWheelIncrement * 100);
                            if (i > tBar.Maximum) i = tBar.Maximum;
                            break;
                        }
                }
            }
            else
            {
                switch (_valuetype)
                {
                    case ValueType.Gain:
                        {
                            i -= Convert.ToInt32(upText_Gain.MouseWheelIncrement * 100);
                            if (i < tBar.Minimum) i = tBar.Minimum;
                            break;
                        }
                    case ValueType.Fc:
                        {
                            f -= upText_Fc.MouseWheelIncrement;
                            float fq = float.Parse(Math.Log10(f).ToString("0.00000"));
                            i = Convert.ToInt32(fq * 100000);
                            // Lower clamp to the bar's minimum, for example 130103 for 20 Hz.
                            if (i < tBar.Minimum) i = tBar.Minimum;
                            break;
                        }
                    case ValueType.Q:
                        {
                            i -= Convert.ToInt32(upText_Q.MouseWheelIncrement * 100);
                            if (i < tBar.Minimum) i = tBar.Minimum;
                            break;
                        }
                }
            }
            // The position is committed first, so the value below is derived from the clamped
            // position.
            tBar.Value = i;

            float ff = 0;
            string fmt = "0.0";
            switch (_valuetype)
            {
                case ValueType.Gain:
                    {
                        // 转换方程y=a+b*x，x为设备值，y为显示值      
                        fmt = "0.".PadRight(upText_Gain.Places + 2, '0');  // 添加一个小数位显示
                        _gain = float.Parse((tBar.Value / 100.0f).ToString(fmt));

                        ff = upText_Gain.Value;
                        upText_Gain.Value = _gain;
                        if (ff != _gain && ValueChanged != null)
                        {
                            //触发"控件值改变事件"
                            ValueChanged(this, e);
                        }
                        break;
                    }
                case ValueType.Fc:
                    {
                        // Fc is re-derived from the position, giving the rounded inverse of the
                        // step: 300087 → 10^3.00087 → "1002.0" → 1002 Hz.
                        _fc = Convert.ToUInt32(float.Parse(Math.Pow(10, tBar.Value / 100000.0f).ToString("0.0")));
                        ff = upText_Fc.Value;
                        upText_Fc.Value = _fc;
                        if (ff != _fc && ValueChanged != null)
                        {
                            //触发"控件值改变事件"
                            ValueChanged(this, e);
                        }
                        break;
                    }
                case ValueType.Q:
                    {
                        fmt = "0." + new string('0', upText_Q.Places);
                        _q = float.Parse((tBar.Value / 100.0f).ToString(fmt));
                        ff = upText_Q.Value;
                        upText_Q.Value = _q;

                        if (ff != _q && ValueChanged != null)
                        {
                            //触发"控件值改变事件"
                            ValueChanged(this, e);
                        }
                        break;
                    }
            }
        }

        /// <summary>
        /// 设置滑块获得焦点事件
        /// </summary>
        public void SetActivited(ValueType vt)
        {
            // Marks the channel active, then moves keyboard focus to the chosen box and selects
            // its text for overtyping; other enum values only set Activity.
            Activity=true;
            switch (vt)
            {
                case ValueType.Gain:
                    {
                        upText_Gain.Focus();
                        upText_Gain.SelectAll();
                        break;
                    }
                case ValueType.Fc:
                    {
                        upText_Fc.Focus();
                        upText_Fc.SelectAll();
                        break;
                    }
                case ValueType.Q:
                    {
                        upText_Q.Focus();
                        upText_Q.SelectAll();
                        break;
                    }
            }
        }

        /// <summary>
        /// 绘制显示文本
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;            
            // The label is measured with the current font and centred across the width, with its
            // top one pixel above the edge: a 20-pixel label on a 35-pixel control starts at x =
            // (35 − 20) / 2 = 7.5.
            SizeF sf = g.MeasureString(_indexText, _textFont);
            RectangleF rf = new RectangleF((this.Width - sf.Width) / 2, -1, sf.Width, sf.Height);
            g.DrawString(_indexText, _textFont, Brushes.DarkGray, rf);
        }

        /// <summary>
        /// 捕获左右键处理
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // flag starts true, so Right and Left key-downs are reported as handled after
            // PredLrKeyed is raised with +1 or −1 and the last clicked quantity. They are not
            // passed to base processing; other key-downs are.
            bool flag = true;

            // 0x100 is WM_KEYDOWN (also WM_KEYFIRST) and 0x104 is WM_SYSKEYDOWN. keyData includes
            // modifier flags, so Shift+Right does not match Keys.Right and goes to the default
            // branch.
            if (msg.Msg == 0x100/*WM_KEYFIRST*/|| msg.Msg == 0x104/*WM_SYSKEYDOWN*/)
            {
                switch (keyData)
                {
                    case Keys.Right:
                        {
                            if (PredLrKeyed != null) PredLrKeyed(this, new PKeyEventArgs(_valtype, 1));
                            break;
                        }
                    case Keys.Left:
                        {
                            if (PredLrKeyed != null) PredLrKeyed(this, new PKeyEventArgs(_valtype, -1));
                            break;
                        }
                    default:
                        {
                            flag = base.ProcessCmdKey(ref msg, keyData);
                            break;
                        }
                }
            }
            return flag;
        }
        #endregion
        #region 类内部实现
        /// <summary>
        /// The cached values start equal to the designer's box values (22000 Hz, 0.27, 0 dB) and
        /// change only through the properties and handlers above.
        /// </summary>
        private uint _fc = 22000;
        private float _q = 0.27f;
        private float _gain = 0f;
        /// <summary>
        /// Caches filled by MaxValue and MinValue; their getters overwrite them from the current
        /// box.
        /// </summary>
        private float _maxValue = 0f;
        private float _minValue = -40f;

        /// <summary>
        /// 联调标志
        /// </summary>
        private byte _bypass = 0;

        /// <summary>
        /// 参量均衡标志,true表示参量均衡否则表示图示均衡。参量均衡模式含增益、截频、Q值，
        /// 图示均衡器含增益。增益取对数1000浮点数。Q取浮点数，截频取整数如22000Hz。
        ///</summary>
        private bool _peq = true;
        /// <summary>
        /// 表示获得焦点，用于图形显示
        /// </summary>
        private bool _activity = false;
        /// <summary>
        /// Empty by default, so OnPaint draws nothing visible until IndexText is set.
        /// </summary>
        private string _indexText = "";
        /// <summary>
        /// Replaced by a scaled Verdana Bold font on every resize.
        /// </summary>
        private System.Drawing.Font _textFont = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        /// <summary>
        /// 改变大小时创建的字体，下次改变大小时释放；TextFont 设入的字体不释放
        /// </summary>
        private System.Drawing.Font _scaledFont;

        /// <summary>
        /// 创建控件时的坐标宽度系数
        /// </summary>
        private float _baseWidth = 32;
        /// <summary>
        /// 创建控件时的坐标高度系数
        /// </summary>
        private float _baseHeight = 162;
        /// <summary>
        /// 创建控件时的TrackBar线的高度
        /// </summary>
        private int _baseTrackLineHeight = 5;
        /// <summary>
        /// 创建控件时的TrackBar滑块大小
        /// </summary>
        private Size _baseTrackerSize = new Size(15, 16);
        /// <summary>
        /// 创建控件时的字体大小
        /// </summary>
        private float _baseFontSize = 8.25F;

        /// <summary>
        /// 控件类型
        /// </summary>
        private ValueType _valtype = ValueType.Gain;
        /// <summary>
        /// 类内实际值类型，通过属性更改
        /// </summary>
        private ValueType _valuetype = ValueType.Gain;
        /// <summary>
        /// 鼠标滚轮步进值
        /// </summary>
        private float _mouseWheelIncrement = 0.2F;
        /// <summary>
        /// 键盘左右箭头键的步进值
        /// </summary>
        private float _leftRightKeyIncrement = 0.2F;
        /// <summary>
        /// 键盘上下箭头键的步进值
        /// </summary>
        private float _upDownKeyIncrement = 0.1F;
        /// <summary>
        /// 双击滑块的默认值
        /// </summary>
        private float _defaultValue = 0f;

        /// <summary>
        /// Focus entering any box makes the channel active and raises this control's GotFocus, so
        /// listeners on EqControl see focus arrive in a child.
        /// </summary>
        private void upText_GotFocus(object sender, EventArgs e)
        {
            Activity = true;
            this.OnGotFocus(e);
        }

        /// <summary>
        /// 左键点击时，调用此方法
        /// </summary>
        private void c_MouseDown(object sender, MouseEventArgs e)
        {
            Activity = true;

            // Matching is by the designer Name strings, so renaming a box stops it from updating
            // _valtype; the bar and the button match no case and leave _valtype unchanged.
            Control c = sender as Control;
            switch (c.Name)
            {
                case "upText_Fc": _valtype = ValueType.Fc; break;
                case "upText_Gain": _valtype = ValueType.Gain; break;
                case "upText_Q": _valtype = ValueType.Q; break;
            }
        }
        /// <summary>
        /// 界面大小改变时触发
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);

            // Scale factors are relative to a 32 × 162 reference, so a 64-pixel-wide control gives
            // a scaleW of 2.
            float scaleW = this.Width / _baseWidth;
            float scaleH = this.Height / _baseHeight;

            // The font made by the previous resize is disposed before it is replaced. A font
            // assigned through TextFont is not disposed, but it is overwritten here, so the scaled
            // font wins after any resize.
            if (_scaledFont != null) _scaledFont.Dispose();
            _textFont = _scaledFont = new System.Drawing.Font("Verdana", _baseFontSize * scaleW, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));

            // With a scaleW of 2 the track line becomes 10 pixels and the tracker 30 × 32, its
            // height kept at the 15:16 aspect of the reference tracker size.
            tBar.TrackLineHeight = Convert.ToInt32(_baseTrackLineHeight * scaleW);
            tBar.TrackerSize = new Size(Convert.ToInt32(_baseTrackerSize.Width * scaleW), Convert.ToInt32(_baseTrackerSize.Width * scaleW * _baseTrackerSize.Height / _baseTrackerSize.Width));
            // The bar and the bypass button are re-centred horizontally; their vertical positions
            // and the three boxes keep their designer layout.
            tBar.Left =(this.Width - tBar.Width) / 2;
            btn_Bp.Left=(this.Width - btn_Bp.Width)/2;
        }
        #endregion
    }
}
