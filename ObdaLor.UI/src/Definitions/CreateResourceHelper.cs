/*
 * Creates a batch of named resources on the server from the user's UI data and reports each
 * attempt through ResourceCreatedEvent. CreateResource handles the tables first, then the layers
 * of each table whose Created flag is true. When a mapper object is present, it goes on to label
 * sources, the label layer, group layers and finally the map. Each definition comes from
 * ResourceDefinitionFactory, is serialized to JSON and is sent through the add-in service's Create
 * call. Exceptions from that call become unsuccessful responses instead of propagating. Each
 * success flag is written back onto the UI data, so later steps such as label-source creation can
 * check what already exists.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Newtonsoft.Json;
using ObdaLor.Common;
using ObdaLor.Common.Properties;
using ObdaLor.SpectrumSpatialInterop.Json;
using ObdaLor.SpectrumSpatialInterop.Spatial.Common;
using ObdaLor.SpectrumSpatialInterop.Spatial.MIProAddin;
using ObdaLor.SpectrumSpatialInterop.Spatial.NamedResource;
using ObdaLor.SpectrumSpatialInterop.Spatial.NamedResource.Stubbs;
using ObdaLor.SpectrumSpatialInterop.Spectrum.Exceptions;
using ObdaLor.SpectrumSpatialInterop.Utilities;
using ObdaLor.UI.Models.Data;

namespace ObdaLor.UI.Definitions
{
    public sealed class CreateResourceHelper
    {
        /// <summary>
        /// Every serialized definition is sent through this service; it is supplied by the caller
        /// and never replaced.
        /// </summary>
        private readonly IMiProAddinService _miProAddinService;
        /// <summary>
        /// Builds the table, layer, label source, label layer, group layer and map definitions; one
        /// factory is created per helper instance.
        /// </summary>
        private readonly ResourceDefinitionFactory _resourceDefinitionFactory;
        
        /// <summary>
        /// Raised once for each resource attempted, whether it succeeded or failed. It is also
        /// raised for tables already on the server, with a success response that carries no server
        /// Response.
        /// </summary>
        public event EventHandler<ResourceCreatedEventArgs> ResourceCreatedEvent;

        public CreateResourceHelper(IMiProAddinService miProAddinService)
        {
            _miProAddinService = miProAddinService;
            _resourceDefinitionFactory = new ResourceDefinitionFactory();
        }

        /// <summary>
        /// Runs the whole creation sequence and returns the table responses, each holding its layer
        /// responses, plus the map response when a mapper object exists. Order matters: layers are
        /// only attempted under a table whose Created flag is true, and label sources check flags
        /// that these earlier steps set.
        /// </summary>
        public async Task<CreateNamedResourceResponse> CreateResource(UiDataInfoContainer userDataContainer)
        {
            CreateNamedResourceResponse response = new CreateNamedResourceResponse();
            List<CreateMapResponse> createMapResponses = new List<CreateMapResponse>();
            List<CreateTableResponse> createTableResponses = new List<CreateTableResponse>();
           
            // Declared outside the loop, so after the loop it holds the last table's response. The
            // label layer and group layer responses are later appended to that last table's lists.
            // It stays null when the collection has no tables.
            CreateTableResponse createTableResponse = null;
            foreach (var tableInfo in userDataContainer.UiTableDataInfoCollection)
            {
                // create the table provided it does not exist in for server
                if (tableInfo.TableExistsOnServer)
                {
                    // Tables already on the server are not sent again; a success response without
                    // a server Response is recorded so that their layers are still created.
                    createTableResponse = new CreateTableResponse
                    {
                        Success = true
                    };
                }
                else
                {
                    createTableResponse = await CreateTableResource(tableInfo);
                }
                // Gates the layer loop below; a failed table means none of its layers is
                // attempted.
                tableInfo.NamedTable.Created = createTableResponse.Success;
                ResourceCreatedEventArgs createTableEventArgs = 
                    new ResourceCreatedEventArgs
                    {
                        Response = createTableResponse, 
                        IntendedType = Resources.NamedTable
                    };
                    OnResourceCreated(createTableEventArgs);

                // Initialised for failed tables too, so every table response carries a non-null
                // layer list.
                createTableResponse.LayerResponses = new List<CreateLayerResponse>();
                // verify that the table was created successfully
                // before proceeding to create the layer
                if (tableInfo.NamedTable.Created)
                {
                    foreach (var layerInfo in tableInfo.UiLayerDataInfoCollection)
                    {
                        // A failed layer does not stop the loop; its Success is recorded and the
                        // next layer is tried.
                        var createLayerResponse = await CreateLayerResource(layerInfo);
                        layerInfo.NamedLayer.Created = createLayerResponse.Success;
                        // Only layers referenced by a label source carry this reference. Its
                        // RefResourceCreated flag is one of the two checks
                        // CreateLabelSourceResource makes before sending a label source.
                        if (layerInfo.NamedLabelSourceReference != null)
                        {
                            layerInfo.NamedLabelSourceReference.RefResourceCreated =
                                createLayerResponse.Success;
                        }
                       
                        ResourceCreatedEventArgs createLayerEventArgs = new ResourceCreatedEventArgs
                        {
                            Response = createLayerResponse,
                                IntendedType = Resources.NamedLayer
                            };
                        OnResourceCreated(createLayerEventArgs);

                        createTableResponse.LayerResponses.Add(createLayerResponse);
                    }
                }

                createTableResponses.Add(createTableResponse);
            }

            // Without a mapper object, no label, group layer or map resources are created and
            // createMapResponse on the result is left unset.
            if (userDataContainer.MiProMapperInfoObject != null)
            {
                // create the label layer 
                if (userDataContainer.HasLabelLayer && createTableResponse != null)
                {
                    CreateLayerResponse createLabelLayerResponse;
                    ResourceCreatedEventArgs createLabelLayerEventArgs;
                    createTableResponse.LabelSourceResponses = new List<CreateLabelSourceResponse>();
                    // create all label sources and then the label layer
                    var labelSourceCreateResponses = 
                        await CreateLabelSourceResource(userDataContainer.UiLabelLayerDataInfo.UiLabelSourceInfoCollection);
                    createTableResponse.LabelSourceResponses.AddRange(labelSourceCreateResponses);
                    // create the label layer if at least one label source was sent to the server
                    if (labelSourceCreateResponses.Count > 0)
                    {
                        // Null comes back when the built label layer definition has no label
                        // sources, so the Created flag, the event's Response and the stored
                        // response can all be null here.
                        createLabelLayerResponse 
                            = await CreateLabelLayerResource(userDataContainer.UiLabelLayerDataInfo);
                        userDataContainer.UiLabelLayerDataInfo.NamedLabelLayer.Created = createLabelLayerResponse != null && createLabelLayerResponse.Success;
                        if (createLabelLayerResponse != null)
                        {
                            userDataContainer.UiLabelLayerDataInfo.NamedLabelLayer.Created = createLabelLayerResponse.Success;
                        }

                        createLabelLayerEventArgs = new ResourceCreatedEventArgs
                            {
                                Response = createLabelLayerResponse,
                                IntendedType = Resources.NamedLabelLayer
                            };
                            OnResourceCreated(createLabelLayerEventArgs);
                        // The label layer response, possibly null, is stored among the last
                        // table's layer responses.
                        createTableResponse.LayerResponses.Add(createLabelLayerResponse);
                    }
                }

                // Group layers are created after the label layer and before the map.
                if (userDataContainer.HasGroupLayers)
                {
                    var groupLayerResponses = await CreateGroupLayerResources(userDataContainer);
                    // The null-conditional skips attaching group results when no table response
                    // exists. The group layers are still created and reported through events.
                    createTableResponse?.LayerResponses.AddRange(groupLayerResponses);
                }

                // Once a mapper object exists, the map is attempted even if earlier resources
                // failed. It reports failure without a server call when its definition has no
                // layers.
                var createMapResponse = await CreateMapResource(userDataContainer);
                ResourceCreatedEventArgs createMapEventArgs =
                    new ResourceCreatedEventArgs
                    {
                        Response = createMapResponse,
                        IntendedType = Resources.NamedMap
                    };
                    OnResourceCreated(createMapEventArgs);

                createMapResponses.Add(createMapResponse);
                // Only one map is created, so the list holds a single response, read back at index
                // 0.
                response.createMapResponse = createMapResponses[0];
            }
            response.CreateTableResponses = createTableResponses;

            return response;
        }

        /// <summary>
        /// A public interface to allow adding grouplayers in a named resource
        /// collection
        /// </summary>
        /// <param name="container">UiData containing user info</param>
        /// <returns>list of create grouplayer responses</returns>
        public async Task<List<CreateLayerResponse>> CreateGroupLayerResources(
            UiDataInfoContainer container)
        {
            var layerResponses = new List<CreateLayerResponse>();
            CreateLayerResponse createLayerResponse;
            foreach (UiGroupLayerDataInfoContainer groupLayer in
                container.UiGroupLayersInfoCollection)
            {
                // The factory returns a general definition that is cast to LayerDefinition, whose
                // layer is then treated as a GroupLayerRepresentation.
                var groupLayerdefinition =
                    (LayerDefinition)
                    _resourceDefinitionFactory
                    .CreateGroupLayerDefinition(container, groupLayer);
                // A group with no child layers is skipped entirely: no request, no event, no entry
                // in the returned list, and its Created flag is left as it was.
                if (((GroupLayerRepresentation) groupLayerdefinition.layer).layer.Count > 0)
                {
                    var groupLayerResourceName =
                        groupLayer.NamedGroupLayer.FullPathInRepository;
                    // Group layers use the same feature-layer request as ordinary layers, with the
                    // group's Overwrite flag passed as isUpdate.
                    createLayerResponse = await CreateLayerResource(
                        groupLayerResourceName, groupLayerdefinition, groupLayer.NamedGroupLayer.Overwrite);
                    groupLayer.NamedGroupLayer.Created = createLayerResponse.Success;
                    ResourceCreatedEventArgs createLayerEventArgs
                        = new ResourceCreatedEventArgs
                        {
                            Response = createLayerResponse,
                            IntendedType = Resources.NamedGroupLayer
                        };
                        OnResourceCreated(createLayerEventArgs);
                    layerResponses.Add(createLayerResponse);
                }
            }
            return layerResponses;
        }

        /// <summary>
        /// Has to be a public interface since we only need table name as input 
        /// parameter, table definition was already populated in the same object 
        /// from miproconsole creation
        /// </summary>
        /// <param name="tableDataInfo">Wrapper object containing table details</param>
        /// <returns>a task which returns a create table response</returns>
        public async Task<CreateTableResponse> CreateTableResource(UiTableDataInfoContainer tableDataInfo)
        {
            // The definition is sent under the table's repository path. The private overload
            // passes no update flag, so isUpdate keeps its default of false.
            var tableDefinition = _resourceDefinitionFactory.CreateTableDefinition(tableDataInfo);
            var tableResourceName = tableDataInfo.NamedTable.FullPathInRepository;
            return await CreateTableResource(tableResourceName, tableDefinition);
        }

        /// <summary>
        /// Builds the layer definition and sends it as a feature layer; the layer's Overwrite flag
        /// becomes the isUpdate argument.
        /// </summary>
        public async Task<CreateLayerResponse> CreateLayerResource(UiLayerDataInfoContainer layerDataInfo)
        {
            var layerDefinition = _resourceDefinitionFactory.CreateLayerDefinition(layerDataInfo);
            var layerResourceName = layerDataInfo.NamedLayer.FullPathInRepository;
            return await CreateLayerResource(layerResourceName, layerDefinition, layerDataInfo.NamedLayer.Overwrite);
        }

        /// <summary>
        /// A public interface to add labelsources to a collection of resources
        /// </summary>
        /// <param name="container">list of containers holding labelsource data</param>
        /// <returns>a list of tasks creating stub containing create response information</returns>
        public async Task<List<CreateLabelSourceResponse>> CreateLabelSourceResource(
            List<UiLabelSourceInfoContainer> container)
        {
            List<CreateLabelSourceResponse> labelSourceResponses = new List<CreateLabelSourceResponse>();
            // Sources that fail either check keep their Created flag unchanged, raise no event and
            // are left out of the returned list. For example, with three sources of which one
            // fails the check, the list holds two responses.
            foreach (UiLabelSourceInfoContainer labelSourceContainer in container)
            {
                // only allow creation of a labelsource if it's reference table exists
                // or if the parent table has been created successfully
                if (labelSourceContainer.NamedTableReference.Created 
                    && labelSourceContainer.NamedLabelSource.RefResourceCreated)
                {
                    // The label source definition points at its referenced table through that
                    // table's repository path.
                    var labelSourceDefinition =
                        _resourceDefinitionFactory.CreateLabelSourceDefinition(
                            labelSourceContainer.MiProLabelSourceInfoObject,
                            labelSourceContainer.NamedTableReference.FullPathInRepository);
                    var labelSourceResourceName = labelSourceContainer.NamedLabelSource.FullPathInRepository;
                    CreateLabelSourceResponse createLabelSourceResponse 
                        = await CreateLabelSourceResource(labelSourceResourceName, labelSourceDefinition, labelSourceContainer.NamedLabelSource.Overwrite);
                    labelSourceContainer.NamedLabelSource.Created = createLabelSourceResponse.Success;
                    ResourceCreatedEventArgs createLabelSourceEventArgs
                        = new ResourceCreatedEventArgs
                        {
                            Response = createLabelSourceResponse,
                            IntendedType = Resources.NamedLabelSource
                        };
                    OnResourceCreated(createLabelSourceEventArgs);

                    labelSourceResponses.Add(createLabelSourceResponse);
                }
            }
            return labelSourceResponses;
        }

        /// <summary>
        /// Returns null, without contacting the server, when the built label layer has no label
        /// sources. Otherwise it returns the response of the feature-layer request.
        /// </summary>
        public async Task<CreateLayerResponse> CreateLabelLayerResource(UiLabelLayerDataInfoContainer container)
        {
            var labelLayerDefinition = (LayerDefinition) _resourceDefinitionFactory.CreateLabelLayerDefinition(container);
            var labelLayerResourceName = container.NamedLabelLayer.FullPathInRepository;
            if (((LabelLayerRepresentation) labelLayerDefinition.layer).labelSource.Count > 0)
            {
                return  await CreateLayerResource(labelLayerResourceName, labelLayerDefinition, container.NamedLabelLayer.Overwrite);
            }
            return null;
        }

        public async Task<CreateMapResponse> CreateMapResource(UiDataInfoContainer userDataContainer)
        {
            var mapDefinition = (MapDefinition) _resourceDefinitionFactory.CreateMapDefinition(userDataContainer);
            var mapName = userDataContainer.NamedMap.FullPathInRepository;

            // A map with no layers is not sent; the caller gets Success false with no ErrorMessage
            // or ErrorDetails.
            if (mapDefinition.map.mapDescription.layers.Count > 0)
            {
                return  await CreateMapResource(mapName, mapDefinition, userDataContainer.NamedMap.Overwrite);
            }
            return new CreateMapResponse {Success = false};
        }

        #region Helper Methods

        /// <summary>
        /// Each private overload follows the same shape: send the definition, cast the returned
        /// ResourceResponse to the specific type, then set Success. Any exception in those steps, a
        /// failed cast included, becomes an unsuccessful response.
        /// </summary>
        private async Task<CreateTableResponse> CreateTableResource(
            string tableResourceName, IResourceDefinition tableDefinition)
        {
            var createTableResponse = new CreateTableResponse();
            try
            {
                // The cast assumes the service returns a TableResponse for NamedTable requests.
                createTableResponse.Response = (TableResponse) await AddResourceOnServer(tableResourceName,
                    ResourceType.NamedTable, tableDefinition);
                createTableResponse.Success = true;
            }
            catch (Exception ex)
            {
                BuildUnsuccesfulCreateResponse(ex, tableResourceName, createTableResponse);
            }

            return createTableResponse;
        }

        private async Task<CreateLayerResponse> CreateLayerResource(
            string layerResourceName, IResourceDefinition resourceDefinition, bool isUpdate)
        {
            var createLayerResponse = new CreateLayerResponse();
            try
            {
                createLayerResponse.Response =
                    (LayerResponse) await AddResourceOnServer(layerResourceName, ResourceType.NamedFeatureLayer,
                        resourceDefinition, isUpdate);
                createLayerResponse.Success = true;
            }
            catch (Exception ex)
            {
                BuildUnsuccesfulCreateResponse(ex, layerResourceName, createLayerResponse);
            }

            return createLayerResponse;
        }

        private async Task<CreateLabelSourceResponse> CreateLabelSourceResource(
            string labelSourceResourceName, IResourceDefinition resourceDefinition, bool isUpdate)
        {
            var createLabelSourceResponse = new CreateLabelSourceResponse();
            try
            {
                createLabelSourceResponse.Response =
                    (LabelSourceResponse) await AddResourceOnServer(labelSourceResourceName, ResourceType.NamedFeatureLabelSource,
                        resourceDefinition, isUpdate);
                createLabelSourceResponse.Success = true;
            }
            catch (Exception ex)
            {
                BuildUnsuccesfulCreateResponse(ex, labelSourceResourceName, createLabelSourceResponse);
            }

            return createLabelSourceResponse;
        }

        private async Task<CreateMapResponse> CreateMapResource(
            string mapResourceName, IResourceDefinition resourceDefinition, bool isUpdate)
        {
            var createMapResponse = new CreateMapResponse();
            try
            {
                createMapResponse.Response =
                    (MapResponse) await AddResourceOnServer(mapResourceName, ResourceType.NamedMapAndView, resourceDefinition, isUpdate);
                createMapResponse.Success = true;
            }
            catch (Exception ex)
            {
                BuildUnsuccesfulCreateResponse(ex, mapResourceName, createMapResponse);
            }

            return createMapResponse;
        }

        /// <summary>
        /// Serializes the definition with the settings from JsonUtilities and passes the JSON text
        /// to the add-in service. Exceptions from either step reach the calling overload's catch.
        /// </summary>
        private async Task<ResourceResponse> AddResourceOnServer(
            string resourceName, ResourceType resourceType,
            IResourceDefinition resourceDefinition, bool isUpdate = false)
        {
            var definition = JsonConvert.SerializeObject(resourceDefinition, JsonUtilities.IgnoreNullSerializationSettings());
            return await _miProAddinService.Create(resourceName, resourceType, definition, isUpdate);
        }

        /// <summary>
        /// Fills a failed response with Success false and the exception message. Its Response is a
        /// ResourceResponse holding only the resource name, so callers can still tell which
        /// resource failed.
        /// </summary>
        private void BuildUnsuccesfulCreateResponse(
            Exception exception, string resourceName, CreateResourceResponse createResourceResponse)
        {
            createResourceResponse.Success = false;
            createResourceResponse.Response = new ResourceResponse
            {
                name = resourceName
            };
            createResourceResponse.ErrorMessage = exception.Message;
            // Cancellations get error details built here from the Resources.RequestTimeOut text
            // and the resource path as returned by RestUtilities.DecodePath.
            if (exception is OperationCanceledException)
            {
                ErrorDetails errorDetails = new ErrorDetails
                {
                    ResponseMessage = null,
                    ResourceContent = Resources.RequestTimeOut,
                    ResourcePath = RestUtilities.DecodePath(resourceName)
                };
                createResourceResponse.ErrorDetails = errorDetails;
            }
            else
            {
                // A ServerException supplies its own error details; any other exception leaves
                // ErrorDetails null.
                var serverException = exception as ServerException;
                createResourceResponse.ErrorDetails = serverException?.ErrorDetails;
            }
        }

        #endregion

        /// <summary>
        /// Public, so callers can raise the event too. Handlers run synchronously inside the await
        /// chain, in the same order as the creation steps.
        /// </summary>
        public void OnResourceCreated(ResourceCreatedEventArgs args)
        {
            ResourceCreatedEvent?.Invoke(this, args);
        }

    }

}
