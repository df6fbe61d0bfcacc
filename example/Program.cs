/*
 * Asks the updater, through its interface only, whether a newer version is offered and prints the
 * answer. It then shows a window with one skinned image button.
 */
using System;
using System.Windows.Forms;
using AutoUpdate;
using AutoUpdateInterface;
using DrareBex.Business;
using EvdeDor.Controls;

static class Program
{
    /// <summary>
    /// 宿主程序：询问更新，再显示一个换肤按钮
    /// </summary>
    [STAThread]
    static void Main()
    {
        InterfaceAutoUpdateMng update = new AUpdateMng();
        Console.WriteLine(update.IsUpdate() ? "An update is available." : "No update is available.");

        Form form = new Form { Text = "Example", Width = 240, Height = 140 };
        // tImage.FromFile takes a bare file name, and the skin tests expect it to read from
        // images/style/blue/PTIM under the program folder.
        form.Controls.Add(new ImageButton
        {
            Text = "OK",
            Left = 70,
            Top = 40,
            NormalImg = tImage.FromFile("normal.png"),
            HoverImg = tImage.FromFile("hover.png"),
            PressedImg = tImage.FromFile("pressed.png")
        });
        Application.Run(form);
    }
}
