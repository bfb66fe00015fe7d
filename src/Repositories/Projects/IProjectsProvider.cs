/*
 * Reads and changes project data for the projects and home pages. The byte methods give the stored
 * file, or an empty array rather than null when the id or the file is missing. Their ids point at
 * projects, images, characteristics, floors or apartments, as each parameter names.
 */
using System.Collections.Generic;
using Talbera.Web.Models.Projects;
using Talbera.Web.Models.Shared;

namespace Talbera.Web.Repositories.Projects
{
    public interface IProjectsProvider
    {
        List<ProjectItemWithImageViewModel> GetProjectsItemsWithImagesForHomePage();
        List<string> GetProjectsCategories();
        List<ProjectItemViewModel> GetAllProjectsItems();
        byte[] GetProjectCharacteristicsLeftImage(int characteristicsId);
        byte[] GetProjectCharacteristicsRightImage(int characteristicsId);
        byte[] GetApartmentCardFile(int apartmentId);
        byte[] GetLogoFromProject(int projectId);
        byte[] GetMainImageFromProject(int projectId);
        byte[] GetProjectImage(int imageId);
        byte[] GetBuildingPlanImage(int projectId);
        byte[] GetFloorPlanImage(int floorId);
        byte[] GetSplashImageFromProject(int projectId);
        byte[] GetProjectCharacteristicsImage(int characteristicsId);
        ProjectDetailsViewModel GetProjectDetails(int projectId);
        MapViewModel GetMap(int projectId, float posX, float posY);
        ProjectCreditsViewModel GetCredits(int projectId);
        ProjectRestAndEarnViewModel GetRestAndEarn(int projectId);
        ProjectRestoreVatViewModel GetRestoreVat(int projectId);
        ProjectMdmViewModel GetProjectMdm(int projectId);
        ProjectApartmentsTableViewModel GetApartmentsTable(int projectId);
        BuildingPlanViewModel GetBuildingsPlan(int projectId);
        /// <summary>
        /// Both shape lists need no input. The base-floor list is the first-floor one with every X
        /// moved 10 to the left.
        /// </summary>
        List<ProjectPlanShape> GetShapesFirstFloor();
        List<ProjectPlanShape> GetShapesForBaseFloor();
        BuildingPlanViewModel GetApartmentsPlan(int buildingId, int floorLevel);
        /// <summary>
        /// Returns false for an unknown id. An empty price or an unparsable space keeps the stored
        /// value, while the status is still written.
        /// </summary>
        bool UpdateApartment(int id, int status, string price, string space);
    }
}
