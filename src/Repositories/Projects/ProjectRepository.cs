/*
 * Reads projects, buildings, floors, apartments and their images from the database through
 * NHibernate and turns them into view models, raw image bytes and drawable plan shapes for the
 * projects pages. Every database read goes through a small private getter that opens its own short
 * session and builds its result before the session closes. Those getters turn any exception into
 * null, or into an empty byte array for the two plan readers. The public methods treat null as
 * "nothing to show" and fall back to empty lists, empty models or empty arrays instead of
 * throwing. GetProjectDetails is the main aggregator, combining several getters with map markup
 * from the map provider and shared texts from the general-info provider, while UpdateApartment is
 * the only method that writes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Http.Results;
using System.Web.Mvc;
using System.Web.Routing;
using Talbera.Web.Enumerators;
using Talbera.Web.Helpers;
using Talbera.Web.Models.Projects;
using Talbera.Web.Models.Projects.Map;
using Talbera.Web.Models.Shared;
using Talbera.Web.Repositories.Shared;
using NHibernate.Linq;
using ViewResources;

namespace Talbera.Web.Repositories.Projects
{
    /// <summary>
    /// Holds no mutable state besides the two injected providers; each call opens its own sessions
    /// and shares nothing with other calls.
    /// </summary>
    public class ProjectRepository : IProjectsProvider
    {
        /// <summary>
        /// Used only by GetMap, to build the location map and add the logo marker to it.
        /// </summary>
        private readonly IMapProvider _mapRepository;
        /// <summary>
        /// Supplies the texts for the credits, rest-and-earn, restore-VAT and MDM sections, none of
        /// which are read from the project entity.
        /// </summary>
        private readonly IGeneralInfoProvider _generalInfoRepository;

        /// <summary>
        /// Both providers are stored as given, with no null check, so a null provider only fails
        /// later, when GetMap or one of the section getters calls it.
        /// </summary>
        public ProjectRepository(IMapProvider mapRepository, IGeneralInfoProvider generalInfoRepository)
        {
            _mapRepository = mapRepository;
            _generalInfoRepository = generalInfoRepository;
        }

        /// <summary>
        /// Builds one home-page tile per image flagged for the home page whose project still
        /// exists, pairing the project's title and location with the image id. Tiles follow the
        /// order of the image query. A project with two flagged images yields two tiles, and an
        /// image whose ProjectId matches no project is dropped silently.
        /// </summary>
        public List<ProjectItemWithImageViewModel> GetProjectsItemsWithImagesForHomePage()
        {
            var result = new List<ProjectItemWithImageViewModel>();
            var projectImages = GetProjectImagesForHomePage();
            var projects = GetProjects();
            // If either query fails, the home page gets an empty list instead of an error.
            if (projects == null || projectImages == null) return result;

            foreach (var image in projectImages)
            {
                // Matching is done in memory against the full project list loaded above, not by a
                // join in the database query.
                var project = projects.FirstOrDefault(x => x.Id == image.ProjectId);
                if (project != null)
                {
                    var item = new ProjectItemWithImageViewModel(project.Title, project.Location, project.Id, image.Id);
                    result.Add(item);
                }
            }

            return result;
        }

        /// <summary>
        /// Returns the distinct non-empty Location values of all projects, in order of first
        /// appearance. For example, locations "Center", "", "North", "Center" give ["Center",
        /// "North"]. A failed query gives an empty list.
        /// </summary>
        public List<string> GetProjectsCategories()
        {
            var result = new List<string>();
            var projects = GetProjects();
            if (projects == null) return result;
            // The second Where reads result while the loop is filling it. Because LINQ evaluates
            // lazily, each item is checked against the locations added so far, and that is what
            // removes duplicates. The comparison is case-sensitive.
            foreach (var item in projects.Where(item => !string.IsNullOrEmpty(item.Location))
                                         .Where(item => !result.Contains(item.Location)))
            {
                result.Add(item.Location);
            }

            return result;
        }

        /// <summary>
        /// Maps every project to a list item with title, location and id. If the query fails, the
        /// caller gets an empty list, which looks the same as having no projects.
        /// </summary>
        public List<ProjectItemViewModel> GetAllProjectsItems()
        {
            var result = new List<ProjectItemViewModel>();
            var projects = GetProjects();

            if (projects != null)
            {
                result = projects.Select(item => new ProjectItemViewModel(item.Title, item.Location, item.Id)).ToList();
            }

            return result;
        }

        /// <summary>
        /// The single-row lookups below return null both when no row matches and when the query
        /// throws, so callers cannot tell a missing record from a database failure.
        /// </summary>
        private Apartment GetApartmentById(int apartmentId)
        {
            try
            {
                using (var session = NHibernateHelper.OpenSession())
                {
                    // FirstOrDefault runs the query while the session is still open. The entity is
                    // returned detached once the using block disposes the session, which is why
                    // UpdateApartment saves it through a new session.
                    return session.Query<Apartment>().FirstOrDefault(x => x.Id == apartmentId);
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        private Project GetProjectById(int projectId)
        {
            try
            {
                using (var session = NHibernateHelper.OpenSession())
                {
                    return session.Query<Project>().FirstOrDefault(x => x.Id == projectId);
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Loads the whole Project table into memory; the public list methods then filter and map
        /// it in C#.
        /// </summary>
        private List<Project> GetProjects()
        {
            try
            {
                using (var session = NHibernateHelper.OpenSession())
                {
                    // ToList forces the query to run inside the using block. A deferred query
                    // would only execute after the session had been disposed.
                    return session.Query<Project>().ToList();
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Returns only images with IsDisplayedOnHomePage set, or null on failure, which leaves the
        /// home-page list empty.
        /// </summary>
        private IEnumerable<ProjectImage> GetProjectImagesForHomePage()
        {
            try
            {
                using (var session = NHibernateHelper.OpenSession())
                {
                    return session.Query<ProjectImage>().Where(x => x.IsDisplayedOnHomePage).ToList();
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        private ProjectImage GetProjectImageById(int imageId)
        {
            try
            {
                using (var session = NHibernateHelper.OpenSession())
                {
                    return session.Query<ProjectImage>().FirstOrDefault(x => x.Id == imageId);
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Unlike the lookups above, this swallows exceptions and returns an empty array. A missing
        /// project, a project without a plan and a failing query all produce zero bytes.
        /// </summary>
        private byte[] GetProjectBuildingPlan(int projectId)
        {
            var result = new byte[0];
            try
            {
                using (var session = NHibernateHelper.OpenSession())
                {
                    var project = session.Query<Project>().FirstOrDefault(x => x.Id == projectId);
                    if (project != null && project.BuildingPlan != null)
                    {
                        result = project.BuildingPlan;
                    }
                }
            }
            catch (Exception)
            {

            }

            return result;
        }

        /// <summary>
        /// Follows the same pattern as GetProjectBuildingPlan, but is keyed by Floor id and reads
        /// Floor.FloorPlan.
        /// </summary>
        private byte[] GetFloorPlan(int floorId)
        {
            var result = new byte[0];
            try
            {
                using (var session = NHibernateHelper.OpenSession())
                {
                    var floor = session.Query<Floor>().FirstOrDefault(x => x.Id == floorId);
                    if (floor != null && floor.FloorPlan != null)
                    {
                        result = floor.FloorPlan;
                    }
                }
            }
            catch (Exception)
            {

            }

            return result;
        }

        private ProjectCharacteristics GetProjectCharacteristicsById(int characteristicsId)
        {
            try
            {
                using (var session = NHibernateHelper.OpenSession())
                {
                    return session.Query<ProjectCharacteristics>().FirstOrDefault(x => x.Id == characteristicsId);
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Returns all images attached to one characteristics record; GetProjectDetails uses their
        /// ids for the characteristics section.
        /// </summary>
        private IEnumerable<ProjectCharacteristicsImage> GetProjectCharacteristicsImagesByCharacteristicsId(int characteristicsId)
        {
            try
            {
                using (var session = NHibernateHelper.OpenSession())
                {
                    return session.Query<ProjectCharacteristicsImage>().Where(x => x.CharacteristicsId == characteristicsId).ToList();
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        private IEnumerable<ProjectImage> GetProjectImagesByProjectId(int projectId)
        {
            try
            {
                using (var session = NHibernateHelper.OpenSession())
                {
                    return session.Query<ProjectImage>().Where(x => x.ProjectId == projectId).ToList();
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Shared by GetProjectDetails, GetApartmentsTable and GetBuildingsPlan. A null result
        /// signals a failed query, and each caller has its own fallback for it.
        /// </summary>
        private IEnumerable<Building> GetBuildings(int projectId)
        {
            try
            {
                using (var session = NHibernateHelper.OpenSession())
                {
                    return session.Query<Building>().Where(x => x.ProjectId == projectId).ToList();
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Matches on the apartment's Floor number, not on a Floor entity id, so floorLevel is a
        /// level within the given building.
        /// </summary>
        private IEnumerable<Apartment> GetApartments(int buildingId, int floorLevel)
        {
            try
            {
                using (var session = NHibernateHelper.OpenSession())
                {
                    return
                        session.Query<Apartment>().Where(x => x.BuildingId == buildingId && x.Floor == floorLevel).ToList();
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        private ProjectCharacteristicsImage GetProjectCharacteristicsImageById(int characteristicsImageId)
        {
            try
            {
                using (var session = NHibernateHelper.OpenSession())
                {
                    return session.Query<ProjectCharacteristicsImage>()
                        .FirstOrDefault(x => x.Id == characteristicsImageId);
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// The public byte getters share one contract: they return the stored bytes when both the
        /// record and the field exist, and an empty array otherwise, so callers can use the result
        /// without a null check.
        /// </summary>
        public byte[] GetProjectCharacteristicsLeftImage(int characteristicsId)
        {
            var result = new byte[0];
            var characteristics = GetProjectCharacteristicsById(characteristicsId);
            if (characteristics != null && characteristics.LeftImage != null)
            {
                result = characteristics.LeftImage;
            }

            return result;
        }

        /// <summary>
        /// Works like the left-image getter, but reads RightImage from the same characteristics
        /// record.
        /// </summary>
        public byte[] GetProjectCharacteristicsRightImage(int characteristicsId)
        {
            var result = new byte[0];
            var characteristics = GetProjectCharacteristicsById(characteristicsId);
            if (characteristics != null && characteristics.RightImage != null)
            {
                result = characteristics.RightImage;
            }

            return result;
        }

        /// <summary>
        /// Returns the apartment's Card bytes, or an empty array if the apartment or its card is
        /// missing or the lookup failed.
        /// </summary>
        public byte[] GetApartmentCardFile(int apartmentId)
        {
            var result = new byte[0];
            var apartment = GetApartmentById(apartmentId);
            if (apartment != null && apartment.Card != null)
            {
                result = apartment.Card;
            }

            return result;
        }

        public byte[] GetLogoFromProject(int projectId)
        {
            var result = new byte[0];
            var project = GetProjectById(projectId);
            if (project != null && project.Logo != null)
            {
                result = project.Logo;
            }

            return result;
        }

        public byte[] GetMainImageFromProject(int projectId)
        {
            var result = new byte[0];
            var project = GetProjectById(projectId);
            if (project != null && project.MainImage != null)
            {
                result = project.MainImage;
            }

            return result;
        }

        public byte[] GetProjectImage(int imageId)
        {
            var result = new byte[0];
            var image = GetProjectImageById(imageId);
            if (image != null && image.Image != null)
            {
                result = image.Image;
            }

            return result;
        }

        /// <summary>
        /// Passes on the result of GetProjectBuildingPlan, which already yields an empty array on a
        /// missing plan or a failed query.
        /// </summary>
        public byte[] GetBuildingPlanImage(int projectId)
        {
            var result = new byte[0];
            var image = GetProjectBuildingPlan(projectId);
            if (image != null)
            {
                result = image;
            }

            return result;
        }

        /// <summary>
        /// floorId is a Floor entity id, the Id listed in each ApartmentFloorItem, not the level
        /// number that GetApartmentsPlan takes.
        /// </summary>
        public byte[] GetFloorPlanImage(int floorId)
        {
            var result = new byte[0];
            var image = GetFloorPlan(floorId);
            if (image != null)
            {
                result = image;
            }

            return result;
        }

        public byte[] GetSplashImageFromProject(int projectId)
        {
            var result = new byte[0];
            var project = GetProjectById(projectId);
            if (project != null && project.SplashImage != null)
            {
                result = project.SplashImage;
            }

            return result;
        }

        /// <summary>
        /// The id is that of a single ProjectCharacteristicsImage, despite the parameter name.
        /// These ids are the ImageIds collected in GetProjectDetails.
        /// </summary>
        public byte[] GetProjectCharacteristicsImage(int characteristicsId)
        {
            var result = new byte[0];
            var characteristics = GetProjectCharacteristicsImageById(characteristicsId);
            if (characteristics != null && characteristics.Image != null)
            {
                result = characteristics.Image;
            }

            return result;
        }

        /// <summary>
        /// Builds the full project page model. If the project is missing or its lookup fails, a
        /// default ProjectDetailsViewModel is returned with nothing filled in. Otherwise every
        /// section gets a non-null model, and null texts are replaced by empty strings so views can
        /// render without null checks.
        /// </summary>
        public ProjectDetailsViewModel GetProjectDetails(int projectId)
        {
            var result = new ProjectDetailsViewModel();

            var project = GetProjectById(projectId);
            // Gallery image ids are collected before the project check; a failed image query
            // leaves the gallery with an empty id list.
            var projectImages = GetProjectImagesByProjectId(projectId);
            var projectImageIds = new List<int>();
            if (projectImages != null)
            {
                projectImageIds = projectImages.Select(x => x.Id).ToList();
            }
            if (projectImageIds == null)
            {
                projectImageIds = new List<int>();
            }

            if (project == null) return result;
            result.ProjectId = project.Id;
            result.Title = project.Title ?? "";
            result.RGBColor = project.Color ?? "";
            result.HasApartmentsPlan = project.HasApartmentsPlan;
            result.HasCredits = project.HasCredits;
            result.HasMdm = project.HasMdm;
            result.HasRestAndEarn = project.HasRestAndEarn;
            result.HasRestoreVat = project.HasRestoreVat;
            result.HasSetup = project.HasSetup;
            result.RGBColorSecond = project.ColorSecond ?? "";
            // Only a flag is exposed here; the bytes themselves are served by
            // GetSplashImageFromProject.
            result.HasSplashImage = project.SplashImage != null;

            // Assigned an empty model first so the section exists even when the project has no
            // characteristics record.
            result.Characteristics = new ProjectCharacteristicsViewModel();
            if (project.Characteristics != null)
            {
                // A failed image query gives an empty ImageIds list rather than null.
                var projectCharacteristicsImages =
                    GetProjectCharacteristicsImagesByCharacteristicsId(project.Characteristics.Id);
                result.Characteristics = new ProjectCharacteristicsViewModel
                                             {
                                                 Content = project.Characteristics.Content ?? "",
                                                 CharacteristicsId = project.Characteristics.Id,
                                                 ImageIds =
                                                     projectCharacteristicsImages != null
                                                         ? projectCharacteristicsImages.Select(x => x.Id).ToList()
                                                         : new List<int>()
                                             };
            }

            result.Location = new ProjectLocationViewModel();
            // The map is built only when a location record exists; otherwise Location keeps the
            // empty model assigned just above.
            if (project.ProjectLocation != null)
            {
                // The stored position is passed unchanged to GetMap, which uses it for both the
                // map request and the logo marker.
                var positionX = project.ProjectLocation.PositionX;
                var positionY = project.ProjectLocation.PositionY;

                result.Location = new ProjectLocationViewModel
                                      {
                                          Content = project.ProjectLocation.Content ?? "",
                                          Map = GetMap(projectId, positionX, positionY)
                                      };
            }

            result.Gallery = new ProjectGalleryViewModel { ImagesIds = projectImageIds };
            var buildings = new List<BuildingItemViewModel>();
            // Each building's floors are listed with id and level. These match the inputs of
            // GetFloorPlanImage (floor id) and GetApartmentsPlan (building id plus level).
            var buildingItems = GetBuildings(projectId);
            if (buildingItems != null)
            {
                foreach (var building in buildingItems)
                {
                    var floors = new List<ApartmentFloorItem>();
                    if (building.Floors != null)
                    {
                        foreach (var floor in building.Floors)
                        {
                            floors.Add(new ApartmentFloorItem { Id = floor.Id, Level = floor.FloorLevel});
                        }
                    }

                    buildings.Add(new BuildingItemViewModel { Id = building.Id, Floors = floors });
                }
            }

            // This section is built even when no buildings were found or the query failed;
            // Buildings is then an empty list.
            result.ApartmentsPlan = new ProjectApartmentsPlanViewModel
            {
                ProjectId = project.Id,
                Buildings = buildings
            };

            // These four sections come from the general-info provider, not from the project
            // entity, so every project shows the same text in them.
            result.Credits = GetCredits(projectId);
            result.RestAndEarn = GetRestAndEarn(projectId);
            result.RestoreVat = GetRestoreVat(projectId);
            result.Mdm = GetProjectMdm(projectId);
            // Setup and SetupHeader are the only section texts read from the project itself.
            result.FinalSetup = new ProjectSetupViewModel
                                    {
                                        Content = project.Setup ?? "",
                                        Header = project.SetupHeader ?? ""
                                    };

            return result;
        }

        /// <summary>
        /// Builds a map for one position and adds a single marker to it. The marker's popup is an
        /// image tag pointing at the GetLogo action of the Projects controller for this project. It
        /// reads HttpContext.Current, so it only works while a web request is being handled; with
        /// no current request the Request access throws.
        /// </summary>
        public MapViewModel GetMap(int projectId, float posX, float posY)
        {
            var requestContext = HttpContext.Current.Request.RequestContext;
            // The project id is passed as the route value named id when the action URL is
            // generated.
            var url = new UrlHelper(requestContext).Action("GetLogo", "Projects", new { id = projectId });
            var content = "<img alt='logo' src=" + url + " class='location-logo-img' >";
            var result = _mapRepository.GetMap(14, posX, posY, 0, true);
            // The marker is added to the map object returned above, so the model returned below
            // already contains it.
            _mapRepository.AddPointToMap(result, new MapItemViewModel(posX, posY, content));

            return result;
        }

        /// <summary>
        /// Wraps the general credits info in the section model; the result does not depend on
        /// projectId.
        /// </summary>
        public ProjectCreditsViewModel GetCredits(int projectId)
        {
            return new ProjectCreditsViewModel(_generalInfoRepository.GetCreditsInfo());
        }

        public ProjectRestAndEarnViewModel GetRestAndEarn(int projectId)
        {
            return new ProjectRestAndEarnViewModel
                       {
                           Content = _generalInfoRepository.GetRestAndEarn()
                       };
        }

        public ProjectRestoreVatViewModel GetRestoreVat(int projectId)
        {
            return new ProjectRestoreVatViewModel
                       {
                           Header = _generalInfoRepository.GetRestoreVatHeader(),
                           Content = _generalInfoRepository.GetRestoreVat()
                       };
        }

        public ProjectMdmViewModel GetProjectMdm(int projectId)
        {
            return new ProjectMdmViewModel
                       {
                           Content = _generalInfoRepository.GetProjectMdm()
                       };
        }

        /// <summary>
        /// Flattens all apartments of all buildings in a project into table rows. It returns null,
        /// not an empty model, when the building query fails, so callers must check for null.
        /// Buildings whose Apartments collection is null add no rows.
        /// </summary>
        public ProjectApartmentsTableViewModel GetApartmentsTable(int projectId)
        {
            var buildings = GetBuildings(projectId);
            if (buildings == null) return null;
            var apartments = new List<ApartmentsTableItem>();

            foreach (var building in buildings)
            {
                // Rows of a building without a name get an empty building name.
                var buildingName = "";
                if (building != null && !string.IsNullOrEmpty(building.Name))
                {
                    buildingName = building.Name;
                }

                if (building.Apartments == null) continue;
                foreach (var apartment in building.Apartments)
                {
                    // Space is formatted with exactly two decimals in the current culture, so 52.5
                    // becomes "52.50" (or "52,50"). Price is copied as stored.
                    apartments.Add(new ApartmentsTableItem
                                       {
                                           Id = apartment.Id,
                                           Building = buildingName,
                                           Local = apartment.Local ?? "",
                                           Floor = apartment.Floor,
                                           RoomsCount = apartment.RoomsCount,
                                           Space = string.Format("{0:0.00}", apartment.Space),
                                           Price = apartment.Price,
                                           Status = apartment.Status,
                                           Entresol = apartment.Entresol ?? ""
                                       });
                }
            }

            return new ProjectApartmentsTableViewModel { Apartments = apartments };
        }

        /// <summary>
        /// Turns each building's stored outline into a drawable shape: the first outline point
        /// becomes StartPoint and the rest become Points, in stored order. For example, the outline
        /// (10,20),(30,20),(30,40) gives StartPoint (10,20) and Points [(30,20),(30,40)]. Buildings
        /// with no outline are skipped, so there can be fewer shapes than buildings; a failed query
        /// gives a model with Shapes left unset.
        /// </summary>
        public BuildingPlanViewModel GetBuildingsPlan(int projectId)
        {
            var buildings = GetBuildings(projectId);
            if (buildings == null)
            {
                return new BuildingPlanViewModel();
            }

            var shape = new List<ProjectPlanShape>();
            var startPoint = new ProjectPlanShapePoint();
            var points = new List<ProjectPlanShapePoint>();

            foreach (var building in buildings)
            {
                if (building.BuildingShape == null) continue;
                if (building.BuildingShape.Count == 0) continue;

                // A fresh list per building keeps shapes from sharing one Points list.
                points = new List<ProjectPlanShapePoint>();

                // The counter only tells the first outline point apart from the rest.
                var iterator = 0;
                foreach (var buildingShape in building.BuildingShape)
                {
                    if (iterator == 0)
                    {
                        startPoint = new ProjectPlanShapePoint
                                        {
                                            X = buildingShape.X,
                                            Y = buildingShape.Y
                                        };
                    }
                    else
                    {
                        points.Add(new ProjectPlanShapePoint
                                       {
                                           X = buildingShape.X,
                                           Y = buildingShape.Y
                                       });
                    }

                    iterator++;
                }

                // FloorCount falls back to 0 when the building has no Floors collection, and
                // Content carries the building's popup text.
                shape.Add(new ProjectPlanShape
                              {
                                  StartPoint = startPoint,
                                  Points = points,
                                  Content = building.PopupContent ?? "",
                                  Id = building.Id,
                                  FloorCount = building.Floors != null ? building.Floors.Count : 0
                              });
            }

            return new BuildingPlanViewModel
                       {
                           Shapes = shape
                       };
        }

        /// <summary>
        /// Returns fixed shapes for five apartments, ids 2 to 6, without reading the database. Each
        /// shape is an axis-aligned rectangle whose start point is the corner with the smallest x
        /// and y. The three points then run through the other corners in turn; for example, id 2
        /// spans x 21 to 41 and y 14 to 46.
        /// </summary>
        public List<ProjectPlanShape> GetShapesFirstFloor()
        {
            var result = new List<ProjectPlanShape>();
            var points = new List<ProjectPlanShapePoint>();

            points = new List<ProjectPlanShapePoint>
                         {
                             new ProjectPlanShapePoint
                                 {
                                     X = 41,
                                     Y = 14
                                 },
                             new ProjectPlanShapePoint()
                                 {
                                     X = 41,
                                     Y = 46
                                 },
                             new ProjectPlanShapePoint()
                                 {
                                     X = 21,
                                     Y = 46
                                 }
                         };
            // FloorCount and Status are left at their default values for these fixed shapes.
            result.Add(new ProjectPlanShape
                           {
                               StartPoint = new ProjectPlanShapePoint
                                                {
                                                    X = 21,
                                                    Y = 14
                                                },
                               Points = points,
                               Content = "Mieszkanie 2",
                               Id = 2
                           });

            points = new List<ProjectPlanShapePoint>
                         {
                             new ProjectPlanShapePoint
                                 {
                                     X = 75,
                                     Y = 10
                                 },
                             new ProjectPlanShapePoint()
                                 {
                                     X = 75,
                                     Y = 33
                                 },
                             new ProjectPlanShapePoint()
                                 {
                                     X = 41,
                                     Y = 33
                                 }
                         };
            result.Add(new ProjectPlanShape
                           {
                               StartPoint = new ProjectPlanShapePoint
                                                {
                                                    X = 41,
                                                    Y = 10
                                                },
                               Points = points,
                               Content = "Mieszkanie 3",
                               Id = 3
                           });

            points = new List<ProjectPlanShapePoint>
                         {
                             new ProjectPlanShapePoint
                                 {
                                     X = 78,
                                     Y = 33
                                 },
                             new ProjectPlanShapePoint()
                                 {
                                     X = 78,
                                     Y = 59
                                 },
                             new ProjectPlanShapePoint()
                                 {
                                     X = 59,
                                     Y = 59
                                 }
                         };
            result.Add(new ProjectPlanShape
                           {
                               StartPoint = new ProjectPlanShapePoint
                                                {
                                                    X = 59,
                                                    Y = 33
                                                },
                               Points = points,
                               Content = "Mieszkanie 4",
                               Id = 4
                           });

            points = new List<ProjectPlanShapePoint>
                         {
                             new ProjectPlanShapePoint
                                 {
                                     X = 76,
                                     Y = 59
                                 },
                             new ProjectPlanShapePoint()
                                 {
                                     X = 76,
                                     Y = 81
                                 },
                             new ProjectPlanShapePoint()
                                 {
                                     X = 41,
                                     Y = 81
                                 }
                         };
            result.Add(new ProjectPlanShape
                           {
                               StartPoint = new ProjectPlanShapePoint
                                                {
                                                    X = 41,
                                                    Y = 59
                                                },
                               Points = points,
                               Content = "Mieszkanie 5",
                               Id = 5
                           });

            points = new List<ProjectPlanShapePoint>
                         {
                             new ProjectPlanShapePoint
                                 {
                                     X = 41,
                                     Y = 53
                                 },
                             new ProjectPlanShapePoint()
                                 {
                                     X = 41,
                                     Y = 78
                                 },
                             new ProjectPlanShapePoint()
                                 {
                                     X = 21,
                                     Y = 78
                                 }
                         };
            result.Add(new ProjectPlanShape
                           {
                               StartPoint = new ProjectPlanShapePoint
                                                {
                                                    X = 21,
                                                    Y = 53
                                                },
                               Points = points,
                               Content = "Mieszkanie 6",
                               Id = 6
                           });

            return result;
        }

        /// <summary>
        /// Holds the same five rectangles, with the same ids and labels as GetShapesFirstFloor,
        /// each shifted 10 units left on the x axis. For example, id 2 spans x 11 to 31 instead of
        /// 21 to 41, while y stays the same.
        /// </summary>
        public List<ProjectPlanShape> GetShapesForBaseFloor()
        {
            var result = new List<ProjectPlanShape>();
            var points = new List<ProjectPlanShapePoint>();

            points = new List<ProjectPlanShapePoint>
                         {
                             new ProjectPlanShapePoint
                                 {
                                     X = 31,
                                     Y = 14
                                 },
                             new ProjectPlanShapePoint()
                                 {
                                     X = 31,
                                     Y = 46
                                 },
                             new ProjectPlanShapePoint()
                                 {
                                     X = 11,
                                     Y = 46
                                 }
                         };
            result.Add(new ProjectPlanShape
                           {
                               StartPoint = new ProjectPlanShapePoint
                                                {
                                                    X = 11,
                                                    Y = 14
                                                },
                               Points = points,
                               Content = "Mieszkanie 2",
                               Id = 2
                           });

            points = new List<ProjectPlanShapePoint>
                         {
                             new ProjectPlanShapePoint
                                 {
                                     X = 65,
                                     Y = 10
                                 },
                             new ProjectPlanShapePoint()
                                 {
                                     X = 65,
                                     Y = 33
                                 },
                             new ProjectPlanShapePoint()
                                 {
                                     X = 31,
                                     Y = 33
                                 }
                         };
            result.Add(new ProjectPlanShape
                           {
                               StartPoint = new ProjectPlanShapePoint
                                                {
                                                    X = 31,
                                                    Y = 10
                                                },
                               Points = points,
                               Content = "Mieszkanie 3",
                               Id = 3
                           });

            points = new List<ProjectPlanShapePoint>
                         {
                             new ProjectPlanShapePoint
                                 {
                                     X = 68,
                                     Y = 33
                                 },
                             new ProjectPlanShapePoint()
                                 {
                                     X = 68,
                                     Y = 59
                                 },
                             new ProjectPlanShapePoint()
                                 {
                                     X = 49,
                                     Y = 59
                                 }
                         };
            result.Add(new ProjectPlanShape
                           {
                               StartPoint = new ProjectPlanShapePoint
                                                {
                                                    X = 49,
                                                    Y = 33
                                                },
                               Points = points,
                               Content = "Mieszkanie 4",
                               Id = 4
                           });

            points = new List<ProjectPlanShapePoint>
                         {
                             new ProjectPlanShapePoint
                                 {
                                     X = 66,
                                     Y = 59
                                 },
                             new ProjectPlanShapePoint()
                                 {
                                     X = 66,
                                     Y = 81
                                 },
                             new ProjectPlanShapePoint()
                                 {
                                     X = 31,
                                     Y = 81
                                 }
                         };
            result.Add(new ProjectPlanShape
                           {
                               StartPoint = new ProjectPlanShapePoint
                                                {
                                                    X = 31,
                                                    Y = 59
                                                },
                               Points = points,
                               Content = "Mieszkanie 5",
                               Id = 5
                           });

            points = new List<ProjectPlanShapePoint>
                         {
                             new ProjectPlanShapePoint
                                 {
                                     X = 31,
                                     Y = 53
                                 },
                             new ProjectPlanShapePoint()
                                 {
                                     X = 31,
                                     Y = 78
                                 },
                             new ProjectPlanShapePoint()
                                 {
                                     X = 11,
                                     Y = 78
                                 }
                         };
            result.Add(new ProjectPlanShape
                           {
                               StartPoint = new ProjectPlanShapePoint
                                                {
                                                    X = 11,
                                                    Y = 53
                                                },
                               Points = points,
                               Content = "Mieszkanie 6",
                               Id = 6
                           });

            return result;
        }

        /// <summary>
        /// Builds apartment shapes for one level of one building, splitting the outline into
        /// StartPoint and Points the same way as GetBuildingsPlan. Each shape also gets an HTML
        /// popup and the apartment's status. A failed query gives a model with Shapes left unset,
        /// and apartments without an outline are skipped.
        /// </summary>
        public BuildingPlanViewModel GetApartmentsPlan(int buildingId, int floorLevel)
        {
            var apartments = GetApartments(buildingId, floorLevel);
            if (apartments == null)
            {
                return new BuildingPlanViewModel();
            }

            var shape = new List<ProjectPlanShape>();
            var startPoint = new ProjectPlanShapePoint();
            var points = new List<ProjectPlanShapePoint>();

            foreach (var apartment in apartments)
            {
                if (apartment.ApartmentShape == null) continue;
                if (apartment.ApartmentShape.Count == 0) continue;

                points = new List<ProjectPlanShapePoint>();

                var iterator = 0;
                foreach (var buildingShape in apartment.ApartmentShape)
                {
                    if (iterator == 0)
                    {
                        startPoint = new ProjectPlanShapePoint
                                         {
                                             X = buildingShape.X,
                                             Y = buildingShape.Y
                                         };
                    }
                    else
                    {
                        points.Add(new ProjectPlanShapePoint
                                       {
                                           X = buildingShape.X,
                                           Y = buildingShape.Y
                                       });
                    }

                    iterator++;
                }

                // The entresol part is added unless Entresol is exactly "brak". Its label is
                // ProjectsStrings.Entresol when HasEntresol is set and ProjectsStrings.Attic
                // otherwise, followed by the Entresol value as an area.
                var entresol = "";
                if (apartment.Entresol != "brak")
                {
                    if (apartment.HasEntresol)
                    {
                        entresol += ProjectsStrings.Entresol;
                    }
                    else
                    {
                        entresol += ProjectsStrings.Attic;
                    }

                    // For example, Entresol "12" with HasEntresol set gives the Entresol label
                    // followed by "<br/>12 m<sup>2</sup>".
                    entresol = entresol + "<br/>" + string.Format("{0} m<sup>2</sup>", apartment.Entresol);
                }

                // With Local "A1", Space 52.5 and no entresol part this gives "<b>A1</b><br/>52.5
                // m<sup>2</sup><br/>". Space uses default float formatting here, unlike the
                // two-decimal table.
                var content = "<b>" + (apartment.Local ?? "") + "</b><br/>" +
                              string.Format("{0} m<sup>2</sup>", apartment.Space) + "<br/>" +
                              entresol;

                // FloorCount is always 0 for apartment shapes, while Status is carried over from
                // the apartment.
                shape.Add(new ProjectPlanShape
                              {
                                  StartPoint = startPoint,
                                  Points = points,
                                  Content = content,
                                  Id = apartment.Id,
                                  FloorCount = 0,
                                  Status = apartment.Status
                              });
            }

            return new BuildingPlanViewModel
                       {
                           Shapes = shape
                       };
        }

        /// <summary>
        /// Updates the status, price and space of one apartment and saves it. It returns false if
        /// the apartment is not found or the save throws, and true otherwise.
        /// </summary>
        public bool UpdateApartment(int id, int status, string price, string space)
        {
            var result = true;
            var apartment = GetApartmentById(id);
            if (apartment == null)
            {
                return false;
            }

            // status is the numeric value of ApartmentStatus and is always applied, unlike price
            // and space, which can keep their old values.
            apartment.Status = (ApartmentStatus)status;
            // A null or empty price keeps the stored price.
            apartment.Price = !string.IsNullOrEmpty(price) ? price : apartment.Price;
            float outValue = 0;
            // Space keeps the stored value when parsing fails, for example for "abc".
            // float.TryParse uses the current culture, so whether "52,5" or "52.5" parses depends
            // on that culture.
            apartment.Space = float.TryParse(space, out outValue) ? outValue : apartment.Space;
            try
            {
                // The apartment was loaded in a session that is already closed, so it is saved
                // through a new one. SaveOrUpdate attaches the detached entity, and Flush writes
                // the change before the session is disposed.
                using (var session = NHibernateHelper.OpenSession())
                {
                    session.SaveOrUpdate(apartment);
                    session.Flush();
                }
            }
            catch (Exception)
            {
                result = false;
            }

            return result;
        }
    }
}
