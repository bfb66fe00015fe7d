using System;
using System.Collections.Generic;
using System.Linq;
using Talbera.Web.Helpers;
using Talbera.Web.Models.Shared;
using Talbera.Web.Models.Shared.Gallery;
using Talbera.Web.Models.Shared.Map;
using Talbera.Web.Repositories.Shared;
using NHibernate.Linq;

namespace Talbera.Web.Repositories.Developed
{
    /// <summary>
    /// DevelopedRepository provides data for Developed controller.
    /// </summary>
    public class DevelopedRepository : IDevelopedProvider
    {
        /// <summary>
        /// The general info repository
        /// </summary>
        private readonly IGeneralInfoProvider _generalInfoRepository;

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="DevelopedRepository"/> class.
        /// </summary>
        /// <param name="generalInfoRepository">The general information repository.</param>
        public DevelopedRepository(IGeneralInfoProvider generalInfoRepository)
        {
            _generalInfoRepository = generalInfoRepository;
        }

        #endregion

        #region Implementation of IDevelopedProvider

        /// <summary>
        /// Gets the zoom.
        /// </summary>
        /// <returns></returns>
        public int GetZoom()
        {
            // Fixed zoom level for the map; it is not read from the database.
            return 10;
        }

        /// <summary>
        /// Gets the position x.
        /// </summary>
        /// <returns></returns>
        public double GetCenterPositionX()
        {
            // Fixed map centre, like the zoom; adding or moving stored realizations does not shift
            // it.
            return 18.6279202;
        }

        /// <summary>
        /// Gets the position y.
        /// </summary>
        /// <returns></returns>
        public double GetCenterPositionY()
        {
            return 54.3903824;
        }

        /// <summary>
        /// Gets the map elements.
        /// </summary>
        /// <returns></returns>
        public List<MapItemViewModel> GetMapElements()
        {
            // The returned list is never null; it is empty when loading fails or no realizations
            // are stored.
            var items = new List<MapItemViewModel>();

            var realizations = GetRealizations();
            if(realizations == null)
                return items;

            foreach (var realization in realizations)
            {
                // One marker per stored realization, in the order the query returns them, with its
                // content as the marker text.
                items.Add(new MapItemViewModel(realization.PositionX, realization.PositionY, realization.Content));
            }

            return items;
        }

        /// <summary>
        /// Gets the realizations.
        /// </summary>
        /// <returns></returns>
        private IEnumerable<Realization> GetRealizations()
        {
            var realizations = new List<Realization>();
            try
            {
                using (var session = NHibernateHelper.OpenSession())
                {
                    // ToList runs the query while the session is open; enumerating lazily after
                    // the using block would hit a disposed session.
                    realizations = session.Query<Realization>().ToList();
                }
            }
            catch (Exception)
            {
                // Any failure is reported as null rather than an empty list, so callers must check
                // for null.
                realizations = null;
            }

            return realizations;
        }

        /// <summary>
        /// Gets the developed map header.
        /// </summary>
        /// <returns></returns>
        public string GetDevelopedMapHeader()
        {
            return _generalInfoRepository.GetRealizationsHeader();
        }

        /// <summary>
        /// Gets the developed gallery.
        /// </summary>
        /// <returns></returns>
        public GalleryViewModel GetDevelopedGallery()
        {
            var model = new GalleryViewModel();

            // The header follows the visitor's language choice; the title comes from resource
            // strings.
            model.Header = _generalInfoRepository.GetRealizationsGalleryHeader();
            model.Title = ViewResources.DevelopedStrings.Realizations;
            model.Items = new List<GalleryItemViewModel>();
            // Images are fixed files realization1.jpg to realization19.jpg, so adding a picture
            // means raising the upper bound. Each item gets the same "title" text.
            for (int i = 1; i <= 19; i++)
            {
                model.Items.Add(new GalleryItemViewModel("title", "/Images/Realizations/realization" + i + ".jpg"));
            }

            return model;
        }

        #endregion
    }
}
