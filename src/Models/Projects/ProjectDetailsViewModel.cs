/*
 * Gathers what a project details page shows: the project's id, title, logo URL, two colours and
 * office contact, plus one view model per section. Next to the section objects sit Has flags named
 * like those on the Project entity, one per optional section. HasSplashImage is a flag only; no
 * image data is carried here.
 */
using Talbera.Web.Models.Contact;
using Talbera.Web.Models.Shared;

namespace Talbera.Web.Models.Projects
{
    public class ProjectDetailsViewModel
    {
        public int ProjectId { get; set; }
        public string Title { get; set; }
        public string LogoImageUrl { get; set; }
        public string RGBColor { get; set; }
        public DepartmentViewModel Office { get; set; }
        public ProjectCharacteristicsViewModel Characteristics { get; set; }
        public ProjectLocationViewModel Location { get; set; }
        public ProjectGalleryViewModel Gallery { get; set; }
        public ProjectApartmentsTableViewModel ApartmentsTable { get; set; }
        public ProjectApartmentsPlanViewModel ApartmentsPlan { get; set; }
        public ProjectRestAndEarnViewModel RestAndEarn { get; set; }
        public ProjectRestoreVatViewModel RestoreVat { get; set; }
        public ProjectMdmViewModel Mdm { get; set; }
        public ProjectCreditsViewModel Credits { get; set; }
        public ProjectSetupViewModel FinalSetup { get; set; }
        public bool HasApartmentsPlan { get; set; }
        public bool HasCredits { get; set; }
        public bool HasRestAndEarn { get; set; }
        public bool HasRestoreVat { get; set; }
        public bool HasMdm { get; set; }
        public bool HasSetup { get; set; }

        public string RGBColorSecond { get; set; }

        public bool HasSplashImage { get; set; }
    }
}
