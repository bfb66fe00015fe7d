/*
 * Supplies the developed page: the map's zoom and centre, the elements placed on it as points, a
 * header and a gallery.
 */
using System.Collections.Generic;
using Talbera.Web.Models.Shared;
using Talbera.Web.Models.Shared.Gallery;

namespace Talbera.Web.Repositories.Developed
{
    public interface IDevelopedProvider
    {
        int GetZoom();
        double GetCenterPositionX();
        double GetCenterPositionY();
        List<MapItemViewModel> GetMapElements();
        string GetDevelopedMapHeader();
        GalleryViewModel GetDevelopedGallery();
    }
}
