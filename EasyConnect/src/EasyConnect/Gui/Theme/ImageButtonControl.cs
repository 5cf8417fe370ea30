namespace EasyConnect.Gui.Theme
{
    using System.Windows.Controls;

    /// <summary>
    /// Button showing an image
    /// </summary>
    public class ImageButtonControl : Button
    {
    }
}
