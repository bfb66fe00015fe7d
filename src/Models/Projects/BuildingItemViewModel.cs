using System.Collections.Generic;

namespace Talbera.Web.Models.Projects
{
    public class BuildingItemViewModel
    {
        public int Id { get; set; }

        public List<ApartmentFloorItem> Floors { get; set; }
    }

    /// <summary>
    /// Id is the Floor row (for its plan image), Level the floor level (for its apartments).
    /// </summary>
    public class ApartmentFloorItem
    {
        public int Id { get; set; }

        public int Level { get; set; }
    }
}
