/*
 * One row of a project's apartment table. Space and Price are carried as text, Floor and
 * RoomsCount as numbers, and Status as the apartment status enum.
 */
namespace Talbera.Web.Models.Projects
{
    public class ApartmentsTableItem
    {
        public int Id { get; set; }
        public string Building { get; set; }
        public string Local { get; set; }
        public int Floor { get; set; }
        public int RoomsCount { get; set; }
        public string Space { get; set; }
        public string Price { get; set; }
        public Talbera.Web.Enumerators.ApartmentStatus Status { get; set; }
        public string Entresol { get; set; }
    }
}
