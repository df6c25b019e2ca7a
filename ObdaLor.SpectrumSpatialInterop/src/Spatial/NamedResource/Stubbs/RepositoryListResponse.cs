namespace ObdaLor.SpectrumSpatialInterop.Spatial.NamedResource.Stubbs
{
    /// <summary>
    /// The listing of a repository folder: the folder's Response seen through its child entries.
    /// </summary>
    public class RepositoryListResponse
    {
        public Details Details { get; set; }

        public static implicit operator RepositoryListResponse(Response response)
        {
            return new RepositoryListResponse { Details = response.Details };
        }
    }
}
