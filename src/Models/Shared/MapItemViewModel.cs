/*
 * A single map marker: a position as two doubles and the content shown with it, all set through
 * the constructor.
 */
namespace Talbera.Web.Models.Shared
{
    public class MapItemViewModel
    {
        public double PositionX { get; set; }
        public double PositionY { get; set; }
        public string Content { get; set; }

        public MapItemViewModel(double posX, double posY, string content)
        {
            PositionX = posX;
            PositionY = posY;
            Content = content;
        }

    }
}
