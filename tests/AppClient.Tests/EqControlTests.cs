/*
 * Exercises an equaliser control hosted on a shown form, driving its private slider and text boxes
 * through reflection the way a user would. Each test sets the active value type, then moves a
 * value by property, slider drag, wheel, typing or keys, and checks that the property, slider
 * position and box text agree. A shared counter on ValueChanged lets tests check that only real
 * value changes raise the event. Other tests cover bypass toggling, left and right key reports,
 * turning Peq off, range limits, and drawing and layout.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using WinCtls;
using Xunit;

namespace AppClient.Tests
{
    public class EqControlTests : IDisposable
    {
        /// <summary>
        /// The form is shown in the constructor so handles exist for key messages, drawing and
        /// layout; xUnit creates a fresh instance per test and calls Dispose after it.
        /// </summary>
        private readonly Form _host = new Form();
        private readonly EqControl _eq = new EqControl();
        private readonly MyNewTrackBar _bar;
        /// <summary>
        /// Counts every ValueChanged raise; tests compare running totals to prove a repeated value
        /// adds nothing.
        /// </summary>
        private int _changes;

        public EqControlTests()
        {
            _host.Controls.Add(_eq);
            _host.Show();
            // The slider is a private field of the control, so reflection reaches it.
            _bar = Ui.Get<MyNewTrackBar>(_eq, "tBar");
            _eq.ValueChanged += (s, e) => _changes++;
        }

        public void Dispose()
        {
            _host.Dispose();
        }

        private UpDownText Box(string name)
        {
            return Ui.Get<UpDownText>(_eq, name);
        }

        private void DragToTop()
        {
            // A press and release at y 0 is the top of the track, which the assertions expect to
            // give the active type's maximum.
            Ui.Call(_bar, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, _bar.Width / 2, 0, 0));
            Ui.Call(_bar, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, _bar.Width / 2, 0, 0));
        }

        private void Wheel(int delta)
        {
            // A delta of 120 is one wheel notch, and its sign picks the direction.
            Ui.Call(_bar, "OnMouseWheel", new MouseEventArgs(MouseButtons.None, 0, 0, 0, delta));
        }

        private void TypeInto(UpDownText box, string text)
        {
            box.Text = text;
            // Setting Text alone does not commit; the Enter key makes the box apply it.
            Ui.Call(box, "OnKeyDown", new KeyEventArgs(Keys.Enter));
        }

        [Fact]
        public void Values_ReadBackAndTheSliderFollowsTheActiveType()
        {
            _eq.ValueType = ValueType.Gain;
            _eq.DevGain = -1250;
            // DevGain is in hundredths, so -1250 reads back as -12.5 and puts the slider at -1250.
            Assert.Equal(-12.5f, _eq.Gain);
            Assert.Equal(-1250, _bar.Value);

            _eq.ValueType = ValueType.Fc;
            _eq.Fc = 1000;
            Assert.Equal((ushort)1000, _eq.DevFc);
            // The Fc slider holds log10 of the frequency times 100000, so 1000 gives 3 × 100000 =
            // 300000.
            Assert.Equal(300000, _bar.Value);
            Assert.Equal("1000", Box("upText_Fc").Text);

            _eq.ValueType = ValueType.Q;
            _eq.DevQ = 150;
            Assert.Equal(1.5f, _eq.Q);
            Assert.Equal(150, _bar.Value);
            Assert.Equal("1.50", Box("upText_Q").Text);
        }

        [Fact]
        public void Gain_DragWheelAndTypingAgreeAndRaiseOneEventPerChange()
        {
            _eq.ValueType = ValueType.Gain;
            DragToTop();
            // The second drag lands on the value already set, so it raises no event and the count
            // stays 1.
            DragToTop();
            Assert.Equal(15f, _eq.Gain);
            Assert.Equal(1, _changes);

            Wheel(-120);
            // One notch down moves the slider 20 units, so 1500 becomes 1480 and Gain 14.8.
            Assert.Equal(14.8f, _eq.Gain);
            Assert.Equal(1480, _bar.Value);
            Assert.Equal("14.8", Box("upText_Gain").Text);

            TypeInto(Box("upText_Gain"), "-3.5");
            Assert.Equal(-3.5f, _eq.Gain);
            Assert.Equal(-350, _bar.Value);
            Assert.Equal(3, _changes);

            TypeInto(Box("upText_Gain"), "99");
            // 99 is clamped to the 15 maximum as the fourth event; "loud" is rejected and the text
            // reverts to "15.0" without an event, so the down key and wheel below make events 5
            // and 6.
            Assert.Equal(15f, _eq.Gain);
            TypeInto(Box("upText_Gain"), "loud");
            Assert.Equal("15.0", Box("upText_Gain").Text);

            Ui.Call(Box("upText_Gain"), "OnKeyDown", new KeyEventArgs(Keys.Down));
            Ui.Call(Box("upText_Gain"), "OnMouseWheel", new MouseEventArgs(MouseButtons.None, 0, 0, 0, -120));
            Assert.Equal(14.7f, _eq.Gain, 3);
            Assert.Equal(1470, _bar.Value);
            Assert.Equal(6, _changes);
        }

        [Fact]
        public void Fc_SliderAndWheelUseTheLogScale()
        {
            _eq.ValueType = ValueType.Fc;
            _eq.Fc = 1000;
            Wheel(120);
            // One notch adds 87 to the log value, so 300087 gives 10^3.00087, about 1002.
            Assert.Equal(1002u, _eq.Fc);
            Assert.Equal(300087, _bar.Value);

            DragToTop();
            Assert.Equal(20000u, _eq.Fc);
            Assert.Equal("20000", Box("upText_Fc").Text);
            Assert.Equal(2, _changes);
        }

        [Fact]
        public void Bypass_ButtonTogglesColourAndRaisesTheEvent()
        {
            int clicks = 0;
            _eq.BypassButtonClick += (s, e) => clicks++;
            MyBaseButton button = Ui.Get<MyBaseButton>(_eq, "btn_Bp");

            button.PerformClick();
            Assert.Equal(1, _eq.Bypass);
            Assert.Equal(Color.FromArgb(30, 30, 30), button.BaseColor);
            button.PerformClick();
            Assert.Equal(0, _eq.Bypass);
            Assert.Equal(Color.FromArgb(150, 0, 192, 0), button.BaseColor);
            Assert.Equal(2, clicks);
        }

        [Fact]
        public void LeftRightKeys_ReportTheLastClickedTypeAndStep()
        {
            var keyed = new List<string>();
            _eq.PredLrKeyed += (s, e) => keyed.Add(e.ValueType + " " + e.Step);
            Ui.Call(Box("upText_Fc"), "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0));
            foreach (Keys key in new[] { Keys.Right, Keys.Left })
            {
                // 0x100 is WM_KEYDOWN; ProcessCmdKey is called directly, and a true result means
                // the control handled the key.
                Message msg = Message.Create(_eq.Handle, 0x100, (IntPtr)key, IntPtr.Zero);
                Assert.True((bool)Ui.Call(_eq, "ProcessCmdKey", msg, key));
            }

            Assert.Equal(new[] { "Fc 1", "Fc -1" }, keyed);
            Assert.True(_eq.Activity);
        }

        [Fact]
        public void PeqOff_DisablesFcAndQAndPutsTheSliderOnGain()
        {
            _eq.ValueType = ValueType.Fc;
            _eq.Peq = false;

            Assert.False(Box("upText_Fc").Enabled);
            Assert.False(Box("upText_Q").Enabled);
            Assert.Equal(ValueType.Gain, _eq.ValueType);
            // With Peq off the slider is back on Gain, whose 15 maximum is 1500 in slider units.
            Assert.Equal(1500, _bar.Maximum);
        }

        [Fact]
        public void Limits_ClampTheActiveValueAndTheSliderRange()
        {
            _eq.ValueType = ValueType.Gain;
            _eq.Gain = 10;
            _eq.MaxValue = 5;
            Assert.Equal(5f, _eq.Gain);
            // MaxValue is in display units and clamps the current value at once; the slider
            // maximum is that value times 100.
            Assert.Equal(500, _bar.Maximum);

            _eq.ValueType = ValueType.Fc;
            _eq.MaxValue = 10000;
            _eq.MinValue = 100;
            // Fc limits go through the log scale: 10000 gives 400000 and 100 gives 200000, and
            // dragging to the top then stops at the new 10000.
            Assert.Equal(400000, _bar.Maximum);
            Assert.Equal(200000, _bar.Minimum);
            DragToTop();
            Assert.Equal(10000u, _eq.Fc);
        }

        [Fact]
        public void IndexText_IsDrawnAtTheTopAndTheLayoutScales()
        {
            _eq.IndexText = "7";
            using (Bitmap shot = new Bitmap(_eq.Width, _eq.Height))
            {
                _eq.DrawToBitmap(shot, new Rectangle(Point.Empty, _eq.Size));
                bool drawn = false;
                for (int x = 0; x < shot.Width; x++)
                    for (int y = 0; y < 12; y++)
                        drawn |= shot.GetPixel(x, y).G > 100;
                Assert.True(drawn);
            }

            _eq.Size = new Size(64, 324);
            Assert.Equal(new Size(30, 32), _bar.TrackerSize);
            Assert.Equal((64 - _bar.Width) / 2, _bar.Left);
            // At this size the text font is expected at twice its 8.25 base size.
            Assert.Equal(8.25f * 2, _eq.TextFont.Size);
        }
    }
}
