using Talbera.Web.Models.GeneralDevelopment;
using Talbera.Web.Repositories.Shared;

namespace Talbera.Web.Repositories.GeneralDevelopment
{
    /// <summary>
    /// GeneralDevelopmentRepository provides data for General Development controller.
    /// </summary>
    public class GeneralDevelopmentRepository : IGeneralDevelopmentProvider
    {
        /// <summary>
        /// The general info repository
        /// </summary>
        private readonly IGeneralInfoProvider _generalInfoRepository;

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="GeneralDevelopmentRepository"/> class.
        /// </summary>
        /// <param name="generalInfoRepository">The general information repository.</param>
        public GeneralDevelopmentRepository(IGeneralInfoProvider generalInfoRepository)
        {
            _generalInfoRepository = generalInfoRepository;
        }

        #endregion

        #region Implementation of IGeneralDevelopmentProvider

        /// <summary>
        /// Gets the company scope.
        /// </summary>
        /// <returns></returns>
        public string CompanyScope()
        {
            // The scope and activity texts and every header here come from the default record
            // regardless of the chosen language; missing text yields an empty string, never null.
            return _generalInfoRepository.GetGeneralScopeInfo();
        }

        /// <summary>
        /// Gets the general development.
        /// </summary>
        /// <returns></returns>
        public string GetCompanyActivity()
        {
            return _generalInfoRepository.GetGeneralDevelopmentInfo();
        }

        /// <summary>
        /// Gets the general development header.
        /// </summary>
        /// <returns></returns>
        public string GetCompanyActivityHeader()
        {
            return _generalInfoRepository.GetGeneralDevelopmentHeader();
        }

        /// <summary>
        /// Gets the general scope header.
        /// </summary>
        /// <returns></returns>
        public string GetCompanyScopeHeader()
        {
            return _generalInfoRepository.GetGeneralScopeHeader();
        }

        /// <summary>
        /// Gets the railings header.
        /// </summary>
        /// <returns></returns>
        public string GetRailingsHeader()
        {
            return _generalInfoRepository.GetGeneralRailingsHeader();
        }

        /// <summary>
        /// Gets the railings.
        /// </summary>
        /// <returns></returns>
        public RailingsViewModel GetRailings()
        {
            // These are two separate reads, and each opens its own database session for the same
            // record.
            var railingsInformation = _generalInfoRepository.GetGeneralRailingsInfo();
            var railingsHeader = _generalInfoRepository.GetGeneralRailingsHeader();
            // The header goes first, then the text, then three fixed image paths; the images are
            // not stored in the database.
            return new RailingsViewModel(railingsHeader, railingsInformation,
                "/Images/GeneralDevelopment/Railings/rail1.jpg",
                "/Images/GeneralDevelopment/Railings/rail2.jpg",
                "/Images/GeneralDevelopment/Railings/rail3.jpg");
        }

        #endregion
    }
}
