namespace RetainMaster
{
    public class CanvasTextBlock : System.Windows.Controls.TextBlock
    {
    }
}
