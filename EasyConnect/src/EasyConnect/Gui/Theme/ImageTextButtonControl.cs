namespace EasyConnect.Gui.Theme
{
    using System.Windows.Controls;

    /// <summary>
    /// Button showing an image and a text
    /// </summary>
    public class ImageTextButtonControl : Button
    {
    }
}
