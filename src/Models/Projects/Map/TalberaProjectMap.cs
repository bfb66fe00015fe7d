/*
 * Defines the persisted model of housing projects and pairs each entity with a FluentNHibernate
 * ClassMap that names its table and columns. A Project loads its characteristics and location rows
 * together with itself. Buildings, floors, apartments, images and shape points point back to their
 * owner through plain integer id columns. A Building eagerly loads its floors, apartments and
 * outline points, and an Apartment loads its own outline points, with saves and deletes cascading
 * down that tree. Properties are virtual so NHibernate can proxy them.
 */
using FluentNHibernate.Mapping;

namespace Talbera.Web.Models.Projects.Map
{

    #region ShapePoint

    /// <summary>
    /// One point of a drawn shape in integer X/Y coordinates; building and apartment outlines share
    /// this table, and which collection loads a point depends on the owner id column that
    /// collection filters on.
    /// </summary>
    public class ShapePoint
    {
        public virtual int Id { get; set; }
        public virtual int X { get; set; }
        public virtual int Y { get; set; }
        public virtual int BuildingId { get; set; }
        public virtual int ApartmentId { get; set; }
    }

    public class ShapePointMap : ClassMap<ShapePoint>
    {
        public ShapePointMap()
        {
            Table("ShapePoint");
            Id(x => x.Id);
            Map(x => x.X);
            Map(x => x.Y);
            Map(x => x.BuildingId);
            Map(x => x.ApartmentId);
        }
    }

    #endregion

    #region Building

    /// <summary>
    /// A building with its floors, apartments and outline; ProjectId is a bare id, so the owning
    /// Project is not loaded with it.
    /// </summary>
    public class Building
    {
        public virtual int Id { get; set; }
        public virtual string Name { get; set; }
        public virtual int ProjectId { get; set; }
        public virtual System.Collections.Generic.IList<Floor> Floors { get; set; }
        public virtual System.Collections.Generic.IList<Apartment> Apartments { get; set; }
        public virtual System.Collections.Generic.IList<ShapePoint> BuildingShape { get; set; }
        public virtual string PopupContent { get; set; }
    }

    public class BuildingMap : ClassMap<Building>
    {
        public BuildingMap()
        {
            Table("Building");
            Id(x => x.Id);
            Map(x => x.Name);
            Map(x => x.ProjectId);
            Map(x => x.PopupContent);
            // Inverse means NHibernate takes the BuildingId key from each Floor's own BuildingId
            // property rather than from this collection, so a Floor added here must have
            // BuildingId set before saving. Cascade.All saves and deletes floors with the
            // building, and Not.LazyLoad fetches them as soon as the building loads.
            HasMany(x => x.Floors).KeyColumn("BuildingId").Inverse().Not.LazyLoad().Cascade.All();
            HasMany(x => x.Apartments).KeyColumn("BuildingId").Inverse().Not.LazyLoad().Cascade.All();
            // Membership in BuildingShape depends only on the BuildingId column, so every
            // ShapePoint row with a matching BuildingId is loaded here, whatever its ApartmentId.
            HasMany(x => x.BuildingShape).KeyColumn("BuildingId").Inverse().Not.LazyLoad().Cascade.All();
        }
    }

    #endregion

    #region Apartment

    /// <summary>
    /// A single unit in a building; Floor is a plain number rather than a reference to a Floor
    /// entity.
    /// </summary>
    public class Apartment
    {
        public virtual int Id { get; set; }
        public virtual string Local { get; set; }
        public virtual int RoomsCount { get; set; }
        public virtual float Space { get; set; }
        public virtual string Price { get; set; }
        public virtual int Floor { get; set; }
        public virtual int BuildingId { get; set; }
        public virtual byte[] Card { get; set; }
        public virtual System.Collections.Generic.IList<ShapePoint> ApartmentShape { get; set; }
        public virtual string Entresol { get; set; }
        public virtual bool HasEntresol { get; set; }
        public virtual Talbera.Web.Enumerators.ApartmentStatus Status { get; set; }
    }

    public class ApartmentMap : ClassMap<Apartment>
    {
        public ApartmentMap()
        {
            Table("Apartment");
            Id(x => x.Id);
            Map(x => x.Local);
            Map(x => x.RoomsCount);
            Map(x => x.Space);
            Map(x => x.Price);
            Map(x => x.Floor);
            // The status enum is stored as its integer value, so renumbering ApartmentStatus
            // members changes the meaning of rows already saved.
            Map(o => o.Status).CustomType<int>();
            Map(x => x.BuildingId);
            // Card is written through NHibernate's BinaryBlobType as a BLOB column, unlike the
            // other byte arrays, which use the default binary mapping.
            Map(x => x.Card).CustomType<NHibernate.Type.BinaryBlobType>();
            // Keyed on ApartmentId with the same inverse, eager and cascading rules as the
            // building collections, so the caller must set each point's ApartmentId.
            HasMany(x => x.ApartmentShape).KeyColumn("ApartmentId").Inverse().Not.LazyLoad().Cascade.All();
            Map(x => x.Entresol);
            Map(x => x.HasEntresol);
        }
    }

    #endregion

    #region ProjectCharacteristics

    /// <summary>
    /// Text and two images for a project, reached from Project through its CharacteristicsId
    /// foreign key.
    /// </summary>
    public class ProjectCharacteristics
    {
        public virtual int Id { get; set; }
        public virtual string Content { get; set; }
        public virtual byte[] LeftImage { get; set; }
        public virtual byte[] RightImage { get; set; }
    }

    public class ProjectCharacteristicsMap : ClassMap<ProjectCharacteristics>
    {
        public ProjectCharacteristicsMap()
        {
            Table("ProjectCharacteristics");
            Id(x => x.Id);
            Map(x => x.Content);
            Map(x => x.LeftImage);
            Map(x => x.RightImage);
        }
    }

    #endregion

    #region ProjectLocation

    public class ProjectLocation
    {
        public virtual int Id { get; set; }
        public virtual string Content { get; set; }
        public virtual float PositionX { get; set; }
        public virtual float PositionY { get; set; }
    }

    public class ProjectLocationMap : ClassMap<ProjectLocation>
    {
        public ProjectLocationMap()
        {
            Table("ProjectLocation");
            Id(x => x.Id);
            Map(x => x.Content);
            Map(x => x.PositionX);
            Map(x => x.PositionY);
        }
    }

    #endregion
    
    #region ProjectImage

    public class ProjectImage
    {
        public virtual int Id { get; set; }
        public virtual byte[] Image { get; set; }
        public virtual int ProjectId { get; set; }
        public virtual bool IsDisplayedOnHomePage { get; set; }
    }

    public class ProjectImageMap : ClassMap<ProjectImage>
    {
        public ProjectImageMap()
        {
            Table("ProjectImage");
            Id(x => x.Id);
            Map(x => x.Image);
            Map(x => x.ProjectId);
            Map(x => x.IsDisplayedOnHomePage);
        }
    }

    #endregion


    #region Project

    /// <summary>
    /// Root entity of a project; its Has flags carry the same names as the flags on
    /// ProjectDetailsViewModel.
    /// </summary>
    public class Project
    {
        public virtual string Title { get; set; }
        public virtual string Location { get; set; }
        public virtual int Id { get; set; }
        public virtual byte[] Logo { get; set; }
        public virtual byte[] MainImage { get; set; }
        public virtual string Color { get; set; }
        public virtual ProjectCharacteristics Characteristics { get; set; }
        public virtual ProjectLocation ProjectLocation { get; set; }
        
        public virtual byte[] BuildingPlan { get; set; }
        public virtual bool HasApartmentsPlan { get; set; }
        public virtual bool HasCredits { get; set; }
        public virtual bool HasSetup { get; set; }
        public virtual bool HasRestAndEarn { get; set; }
        public virtual bool HasRestoreVat { get; set; }
        public virtual bool HasMdm { get; set; }

        public virtual string Setup { get; set; }

        public virtual string SetupHeader { get; set; }

        public virtual string ColorSecond { get; set; }

        public virtual byte[] SplashImage { get; set; }
    }

    public class ProjectMap : ClassMap<Project>
    {
        public ProjectMap()
        {
            Table("Project");
            Id(x => x.Id);
            Map(x => x.Title);
            Map(x => x.Location);
            Map(x => x.Logo);
            Map(x => x.MainImage);
            Map(x => x.Color);
            // Many-to-one on CharacteristicsId, fetched eagerly instead of as a lazy proxy; a null
            // CharacteristicsId leaves Characteristics null.
            References(x => x.Characteristics, "CharacteristicsId").Not.LazyLoad();
            References(x => x.ProjectLocation, "LocationId").Not.LazyLoad();
            Map(x => x.BuildingPlan);
            Map(x => x.HasApartmentsPlan);
            Map(x => x.HasCredits);
            Map(x => x.HasSetup);
            Map(x => x.HasRestAndEarn);
            Map(x => x.HasRestoreVat);
            Map(x => x.HasMdm);
            Map(x => x.Setup);
            Map(x => x.SetupHeader);
            Map(x => x.ColorSecond);
            Map(x => x.SplashImage);
        }
    }

    #endregion

    #region Floor

    /// <summary>
    /// One floor level with its plan image; its BuildingId also decides membership in
    /// Building.Floors.
    /// </summary>
    public class Floor
    {
        public virtual int Id { get; set; }
        public virtual int FloorLevel { get; set; }
        public virtual byte[] FloorPlan { get; set; }
        public virtual int BuildingId { get; set; }
    }

    public class FloorMap : ClassMap<Floor>
    {
        public FloorMap()
        {
            Table("Floor");
            Id(x => x.Id);
            Map(x => x.FloorLevel);
            Map(x => x.FloorPlan);
            Map(x => x.BuildingId);
        }
    }

    #endregion

    #region ProjectCharacteristicsImage

    /// <summary>
    /// An image of a ProjectCharacteristics row, linked by a plain CharacteristicsId column rather
    /// than a mapped reference, so it has to be queried on its own.
    /// </summary>
    public class ProjectCharacteristicsImage
    {
        public virtual int Id { get; set; }
        public virtual int CharacteristicsId { get; set; }
        public virtual byte[] Image { get; set; }
    }

    public class ProjectCharacteristicsImageMap : ClassMap<ProjectCharacteristicsImage>
    {
        public ProjectCharacteristicsImageMap()
        {
            Table("ProjectCharacteristicsImage");
            Id(x => x.Id);
            Map(x => x.CharacteristicsId);
            Map(x => x.Image);
        }
    }

    #endregion
}
