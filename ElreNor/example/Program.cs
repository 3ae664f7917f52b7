using System;
using System.Drawing;
using System.Windows.Forms;
using ElreNor;

namespace ElreNorExample
{
    /// <summary>One of each ElreNor control on a FormCtrl; two buttons open SettingCtrl and FrmWarning.</summary>
    class Program : FormCtrl
    {
        [STAThread]
        static void Main()
        {
            Application.Run(new Program());
        }

        Program()
        {
            StartPosition = FormStartPosition.CenterScreen;
            var close = Place(new CloseButton(), 790, 64, 30, 20, "");
            close.Click += (s, e) => Close();
            Control[] buttons = { new DownIconButton(), new HalfRoundButton(), new HookButton(), new LeftShapeButton(),
                new NormalButton(), new StartButton(), new OverButton(), new ToolIconButton() };
            for (int i = 0; i < buttons.Length; i++)
                Place(buttons[i], 40 + i % 4 * 130, 80 + i / 4 * 45, 120, 36, buttons[i].GetType().Name);
            buttons[4].Text = "SettingCtrl";
            buttons[4].Click += (s, e) => new SettingCtrl().Show();
            buttons[7].Text = "FrmWarning";
            buttons[7].Click += (s, e) => new FrmWarning().Show();

            var combo = Place(new MyComboBox(), 40, 180, 130, 36, "");
            combo.Items.AddRange(new object[] { "One", "Two", "Three" });
            combo.SelectedIndex = 0;
            Place(new MyTextBox { BackColor = Color.Gray }, 190, 180, 165, 36, "MyTextBox");
            Place(new MyCheckBox(), 380, 180, 120, 30, "MyCheckBox");
            Place(new BarrePanel { IsCheck = true }, 560, 80, 140, 96, "");
            Place(new LeftPolygon(), 40, 240, 413, 90, "");
            Place(new RightPolygon(), 40, 340, 593, 83, "");
            Place(new RightPolygonButton(), 40, 430, 593, 83, "");
            Place(new RightLine(), 40, 520, 525, 90, "");
        }

        T Place<T>(T control, int x, int y, int width, int height, string text) where T : Control
        {
            control.Location = new Point(x, y);
            control.Size = new Size(width, height);
            control.ForeColor = Color.WhiteSmoke;
            if (text != "")
                control.Text = text;
            Controls.Add(control);
            return control;
        }
    }
}
