/*
 * Holds the rows shown in a project's apartments table.
 */
using System.Collections.Generic;

namespace Talbera.Web.Models.Projects
{
    public class ProjectApartmentsTableViewModel
    {
        public List<ApartmentsTableItem> Apartments { get; set; }
    }
}
