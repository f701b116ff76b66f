/*
 * Holds the result of an update check: whether an update exists, whether it is marked important,
 * the new version, and the setup file name. NoUpdate is a shortcut for the negative answer.
 */
namespace DrasaVo.BLL.Store
{
    public class UpdateCheckResponse
    {
        public UpdateCheckResponse()
        { }

        private bool hasUpdate;
        public bool HasUpdate 
        {
            get
            {
                return this.hasUpdate;
            }
            set
            {
                this.hasUpdate = value;
            }
        }
        
        private bool isImportant;
        public bool IsImportant 
        {
            get
            {
                return this.isImportant;
            }
            set
            {
                this.isImportant = value;
            }
        }

        private string newVersion;
        public string NewVersion 
        {
            get
            {
                return this.newVersion;
            }
            set
            {
                this.newVersion = value;
            }
        }
        
        private string setupFileName;
        public string SetupFileName 
        {
            get
            {
                return this.setupFileName;
            }
            set
            {
                this.setupFileName = value;
            }
        }


        /// <summary>
        /// Each read builds a new instance with HasUpdate false. IsImportant stays false and
        /// NewVersion and SetupFileName stay null, and changing the returned object does not affect
        /// later reads.
        /// </summary>
        public static UpdateCheckResponse NoUpdate
        {
            get
            {
                UpdateCheckResponse result = new UpdateCheckResponse();
                result.HasUpdate = false;
                return result;
            }
        }
    }
}
