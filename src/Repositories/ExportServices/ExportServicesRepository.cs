using Talbera.Web.Repositories.Shared;

namespace Talbera.Web.Repositories.ExportServices
{
    /// <summary>
    /// ExportServicesRepository provides data for ExportServices controller.
    /// </summary>
    public class ExportServicesRepository : IExportServicesProvider
    {
        /// <summary>
        /// The general info repository
        /// </summary>
        private readonly IGeneralInfoProvider _generalInfoRepository;

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="ExportServicesRepository"/> class.
        /// </summary>
        /// <param name="generalInfoRepository">The general information repository.</param>
        public ExportServicesRepository(IGeneralInfoProvider generalInfoRepository)
        {
            _generalInfoRepository = generalInfoRepository;
        }

        #endregion

        #region Implementation of IExportServicesProvider

        /// <summary>
        /// Gets the about export services information.
        /// </summary>
        /// <returns></returns>
        public string GetAboutExportServicesInfo()
        {
            // Uses the German record when German was chosen; returns an empty string, never null,
            // when the text is missing.
            return _generalInfoRepository.GetExportAboutInfo();
        }

        /// <summary>
        /// Gets the contracts information.
        /// </summary>
        /// <returns></returns>
        public string GetContractsInfo()
        {
            // The contracts text always comes from the default record, whatever language the
            // visitor chose.
            return _generalInfoRepository.GetExportContractsInfo();
        }

        /// <summary>
        /// Gets the liason information.
        /// </summary>
        /// <returns></returns>
        public string GetLiasonInfo()
        {
            // Filled from the export partners text, also taken from the default record only.
            return _generalInfoRepository.GetExportPartnersInfo();
        }

        /// <summary>
        /// Gets the about export services header.
        /// </summary>
        /// <returns></returns>
        public string GetAboutExportServicesHeader()
        {
            // Both headers follow the visitor's language choice, unlike the contracts and partners
            // texts.
            return _generalInfoRepository.GetExportAboutHeader();
        }

        /// <summary>
        /// Gets the contracts header.
        /// </summary>
        /// <returns></returns>
        public string GetContractsHeader()
        {
            return _generalInfoRepository.GetExportContractsHeader();
        }
        #endregion
    }
}
