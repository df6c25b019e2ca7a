/*
 * Settles the final repository names for everything a map publish will create, changing them in
 * place on the UiNamedResource objects. ValidateUserData lists what sits in the map's parent
 * folder and its layers folder, moves table layers when the layers folder name differs from the
 * configured one, then takes one of two naming paths. Without overwrite, every new item is renamed
 * away from existing names; with overwrite, a layer may keep a name held by a server item of a
 * compatible type and is marked to replace it.
 */
using ObdaLor.SpectrumSpatialInterop.Spatial.Common;
using ObdaLor.SpectrumSpatialInterop.Spatial.NamedResource;
using ObdaLor.SpectrumSpatialInterop.Spatial.NamedResource.Stubbs;
using ObdaLor.UI.Interfaces;
using ObdaLor.UI.Models.Settings;
using ObdaLor.Common.Utils;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ObdaLor.Common.Utils.Extensions;

namespace ObdaLor.UI.Models.Data
{
    public class UserDataValidator : IUserDataValidator
    {
        private INamedResourceHelper _namedResourceHelper;
        private ResourceNameValidator _validator;
        public UserDataValidator(INamedResourceHelper namedResourceHelper)
        {
            _namedResourceHelper = namedResourceHelper;
            _validator = new ResourceNameValidator();
        }
        /// <summary>
        /// Returns nothing; callers read the chosen names, paths and Overwrite flags afterwards.
        /// The folder refresh must come before renaming, since renaming builds full paths from the
        /// parent folders it sets.
        /// </summary>
        public async Task ValidateUserData(UiDataInfoContainer uiDataInfoContainer)
        {
            // Everything is looked up under the map's parent folder, so that folder must be set
            // before validation.
            var namedResourcesContainer = await GetAllNamedResourceContentAtPath(uiDataInfoContainer.NamedMap.ParentFolderInRepository);
            // A difference in letter case alone does not count as a change of layers folder.
            if (!string.Equals(namedResourcesContainer.TempLayerFolder, UserSettings.LayersFolder, StringComparison.CurrentCultureIgnoreCase))
            {
                RefreshLayersFolder(uiDataInfoContainer, namedResourcesContainer.TempLayerFolder);
            }
            if (uiDataInfoContainer.NamedMap.Overwrite)
            {
                RenameResourcesForOverride(uiDataInfoContainer, namedResourcesContainer);
            }
            else
            {
                RenameResources(uiDataInfoContainer, namedResourcesContainer);
            }
        }

        /// <summary>
        /// Tables are checked against the names at the parent path plus the map's own name, and
        /// each chosen table name is added to that pool. Layers,
        /// group layers, the label layer and label sources share one name pool for the layers
        /// folder, and each chosen name is added so later items cannot reuse it.
        /// </summary>
        private void RenameResources(UiDataInfoContainer uiDataInfoContainer, NamedResourceContentContainer namedResourceContainer)
        {
            var contentNamesAtPath = GetContentNames(namedResourceContainer.NamedResourcesAtPath);

            var contentNamesInLayersFolder = GetContentNames(namedResourceContainer.NamedResourcesInLayersFolder);

            var contentNamesAtPathWithConstraint = new List<string>();
            contentNamesAtPathWithConstraint.AddRange(contentNamesAtPath);
            contentNamesAtPathWithConstraint.Add(uiDataInfoContainer.NamedMap.NameInRepository);

            foreach (var userTableInfo in uiDataInfoContainer.UiTableDataInfoCollection)
            {
                // A table already on the server keeps its name and is not added to the pool; only
                // new tables are renamed.
                if (!userTableInfo.TableExistsOnServer)
                {
                    NormalizeAndRename(userTableInfo.NamedTable, contentNamesAtPathWithConstraint);
                    contentNamesAtPathWithConstraint.Add(userTableInfo.NamedTable.NameInRepository);
                }

                // Within each table, feature layers are named before thematic ones, so when both
                // want one name the feature layer keeps it.
                foreach (var userLayerInfo in GetFeatureLayers(userTableInfo))
                {
                    NormalizeAndRename(userLayerInfo.NamedLayer, contentNamesInLayersFolder);
                    contentNamesInLayersFolder.Add(userLayerInfo.NamedLayer.NameInRepository);
                }

                foreach (var userLayerInfo in GetThematicObjectLayers(userTableInfo))
                {
                    NormalizeAndRename(userLayerInfo.NamedLayer, contentNamesInLayersFolder);
                    contentNamesInLayersFolder.Add(userLayerInfo.NamedLayer.NameInRepository);
                }
            }

            // A null group collection is skipped, but the table collection and each table's layer
            // collection must be non-null.
            if (uiDataInfoContainer.UiGroupLayersInfoCollection != null)
            {
                foreach (var userGroup in uiDataInfoContainer.UiGroupLayersInfoCollection)
                {
                    NormalizeAndRename(userGroup.NamedGroupLayer, contentNamesInLayersFolder);
                    contentNamesInLayersFolder.Add(userGroup.NamedGroupLayer.NameInRepository);
                }
            }
            // Runs only when the interop info has at least one label source; UiLabelLayerDataInfo
            // and its source list must then be set.
            if (uiDataInfoContainer.HasLabelLayer)
            {
                var labelLayer = uiDataInfoContainer.UiLabelLayerDataInfo;
                NormalizeAndRename(labelLayer.NamedLabelLayer, contentNamesInLayersFolder);
                contentNamesInLayersFolder.Add(labelLayer.NamedLabelLayer.NameInRepository);
                foreach (var labelSource in labelLayer.UiLabelSourceInfoCollection)
                {
                    NormalizeAndRename(labelSource.NamedLabelSource, contentNamesInLayersFolder);
                    contentNamesInLayersFolder.Add(labelSource.NamedLabelSource.NameInRepository);
                }
            }
        }
        /// <summary>
        /// The two filters split a table's layers by whether OBJECT_THEME_LAYER is set, so each
        /// layer lands in exactly one of them.
        /// </summary>
        private List<UiLayerDataInfoContainer> GetFeatureLayers(UiTableDataInfoContainer userTableDataInfo)
        {
            return userTableDataInfo.UiLayerDataInfoCollection
                .Where(userLayerDataInfo => userLayerDataInfo.MiProLayerInfoObject.OBJECT_THEME_LAYER == null).ToList();
        }
        private List<UiLayerDataInfoContainer> GetThematicObjectLayers(UiTableDataInfoContainer userTableDataInfo)
        {
            return userTableDataInfo.UiLayerDataInfoCollection
                .Where(userLayerDataInfo => userLayerDataInfo.MiProLayerInfoObject.OBJECT_THEME_LAYER != null).ToList();
        }
        /// <summary>
        /// True for every type outside the six listed, such as NamedLabelLayer, so an item of that
        /// type always keeps its name reserved.
        /// </summary>
        private bool CannotBeOverwritten(ResourceType type)
        {
            return type != ResourceType.NamedFeatureLayer
                    && type != ResourceType.NamedBarLayer
                    && type != ResourceType.NamedPieLayer
                    && type != ResourceType.NamedGraduatedSymbolLayer
                    && type != ResourceType.NamedGroupLayer
                    && type != ResourceType.NamedFeatureLabelSource;
        }
        /// <summary>
        /// Tables are named as in RenameResources. Every other item is first renamed away from
        /// names that will exist after the publish, then checked against the layers folder for an
        /// item it may overwrite.
        /// </summary>
        private void RenameResourcesForOverride(UiDataInfoContainer uiDataInfoContainer, NamedResourceContentContainer namedResourceContainer)
        {
            var contentNamesAtPath = GetContentNames(namedResourceContainer.NamedResourcesAtPath);
            contentNamesAtPath.Add(uiDataInfoContainer.NamedMap.NameInRepository);

            // Kept as Content objects, not names, because the override check needs each item's
            // type.
            var contentNamesInLayersFolder = namedResourceContainer.NamedResourcesInLayersFolder;
            List<string> resourcesThatWillExist = new List<string>();
            // Starts with names no publish item may replace; every name chosen below is added to
            // it by ValidateNameAndResourceTypeForOverride.
            resourcesThatWillExist.AddRange(GetContentNames(namedResourceContainer.NamedResourcesInLayersFolder.FindAll(res => CannotBeOverwritten(res.Type))));

            foreach (var userTableInfo in uiDataInfoContainer.UiTableDataInfoCollection)
            {
                if (!userTableInfo.TableExistsOnServer)
                {
                    NormalizeAndRename(userTableInfo.NamedTable, contentNamesAtPath);
                    contentNamesAtPath.Add(userTableInfo.NamedTable.NameInRepository);
                }

                foreach (var userLayerInfo in GetFeatureLayers(userTableInfo))
                {
                    NormalizeAndRename(userLayerInfo.NamedLayer, resourcesThatWillExist);
                    ValidateNameAndResourceTypeForOverride(resourcesThatWillExist, contentNamesInLayersFolder,
                        userLayerInfo.NamedLayer, new List<ResourceType>() { ResourceType.NamedFeatureLayer });
                }

                foreach (var userLayerInfo in GetThematicObjectLayers(userTableInfo))
                {
                    // Any thematic layer accepts any of the three thematic kinds, so a pie layer
                    // can replace a bar layer of the same name.
                    var acceptableTypesAtPath = new List<ResourceType>()
                        { ResourceType.NamedBarLayer
                        , ResourceType.NamedPieLayer
                        , ResourceType.NamedGraduatedSymbolLayer};

                    NormalizeAndRename(userLayerInfo.NamedLayer, resourcesThatWillExist);
                    ValidateNameAndResourceTypeForOverride(resourcesThatWillExist, contentNamesInLayersFolder,
                        userLayerInfo.NamedLayer, acceptableTypesAtPath);
                }
            }

            if (uiDataInfoContainer.UiGroupLayersInfoCollection != null)
            {
                foreach (var userGroup in uiDataInfoContainer.UiGroupLayersInfoCollection)
                {
                    NormalizeAndRename(userGroup.NamedGroupLayer, resourcesThatWillExist);
                    ValidateNameAndResourceTypeForOverride(resourcesThatWillExist, contentNamesInLayersFolder,
                         userGroup.NamedGroupLayer, new List<ResourceType>() { ResourceType.NamedGroupLayer });
                }
            }
            if (uiDataInfoContainer.HasLabelLayer)
            {
                var labelLayer = uiDataInfoContainer.UiLabelLayerDataInfo;


                // A name held on the server is only made valid here, and it is kept unless an
                // item of another type holds it. A name nothing on the server holds is renamed
                // around the names given in this publish.
                NormalizeAndRename(labelLayer.NamedLabelLayer, resourcesThatWillExist,
                    !contentNamesInLayersFolder.Exists(c => RepositoryUtilities.GetResourceName(c.Name).Equals(labelLayer.NamedLabelLayer.NameInRepository)));
                ValidateNameAndResourceTypeForOverride(resourcesThatWillExist, contentNamesInLayersFolder,
                   labelLayer.NamedLabelLayer, new List<ResourceType>() { ResourceType.NamedLabelLayer });

                foreach (var labelSource in labelLayer.UiLabelSourceInfoCollection)
                {
                    NormalizeAndRename(labelSource.NamedLabelSource, resourcesThatWillExist);
                    ValidateNameAndResourceTypeForOverride(resourcesThatWillExist, contentNamesInLayersFolder,
                        labelSource.NamedLabelSource, new List<ResourceType>() { ResourceType.NamedFeatureLabelSource });
                }
            }
        }

        /// <summary>
        /// Replaces invalid characters, sets the full path to parent folder plus name, and, when
        /// constraint is true and the pool already holds the name ignoring case, renames it with
        /// RenameUntilUnique against that pool. The parent folder must end with the separator,
        /// since the path is plain concatenation. The pool is not updated here; callers add the
        /// final name.
        /// </summary>
        private void NormalizeAndRename(UiNamedResource namedResource, List<string> contentsInFolder, bool constraint = true)
        {
            namedResource.NameInRepository = CheckResourceForValidName(namedResource.NameInRepository);
            namedResource.FullPathInRepository = namedResource.ParentFolderInRepository + namedResource.NameInRepository;

            if (constraint && contentsInFolder.Contains(namedResource.NameInRepository, StringComparer.CurrentCultureIgnoreCase))
            {
                namedResource.NameInRepository = StringUtilities.RenameUntilUnique(namedResource.NameInRepository, UserSettings.RenameDigit, contentsInFolder);
                namedResource.FullPathInRepository = namedResource.ParentFolderInRepository + namedResource.NameInRepository;
            }
        }

        /// <summary>
        /// Loops until the current name matches no layers-folder item, or matches one whose type is
        /// in expectedTypes, which sets Overwrite. Matching here is exact and case-sensitive.
        /// Example: a layer Roads expecting NamedFeatureLayer while the folder holds a
        /// NamedPieLayer named Roads is renamed with RenameUntilUnique, and the next pass checks
        /// the new name against the folder again.
        /// </summary>
        private void ValidateNameAndResourceTypeForOverride(List<string> resourcesThatWillExist, List<Content> resourcesInLayersFolder, UiNamedResource namedResource,
            List<ResourceType> expectedTypes)
        {
            var hasBeenValidated = false;
            while (!hasBeenValidated)
            {
                var foundLayer = resourcesInLayersFolder.Find(nl => RepositoryUtilities.GetResourceName(nl.Name).Equals(namedResource.NameInRepository));
                if (foundLayer != null)
                {
                    if (expectedTypes.Contains(foundLayer.Type))
                    {
                        namedResource.Overwrite = true;
                        hasBeenValidated = true;
                    }
                    else
                    {
                        // Adding the clashing name first makes RenameUntilUnique step past it even
                        // if the pool lacked it.
                        resourcesThatWillExist.Add(namedResource.NameInRepository);
                        namedResource.NameInRepository = StringUtilities.RenameUntilUnique(namedResource.NameInRepository, UserSettings.RenameDigit, resourcesThatWillExist);
                        namedResource.FullPathInRepository = namedResource.ParentFolderInRepository + namedResource.NameInRepository;
                    }
                }
                else
                {
                    hasBeenValidated = true;
                }
                // Runs on every pass, so both rejected and final names end up reserved.
                resourcesThatWillExist.Add(namedResource.NameInRepository);
            }
        }

        /// <summary>
        /// Keeps order and duplicates; the list is new, so callers may add to it.
        /// </summary>
        private List<string> GetContentNames(List<Content> serverContent)
        {
            var serverFileNames = new List<string>();
            foreach (var content in serverContent)
            {
                serverFileNames.Add(RepositoryUtilities.GetResourceName(content.Name));
            }
            return serverFileNames;
        }

        /// <summary>
        /// Only layers under tables move; group layers and label items keep their paths. The parent
        /// folder loses one trailing path item and the full path loses two before the new folder
        /// and separator are appended, so each layer keeps its name under layersFolder.
        /// </summary>
        private void RefreshLayersFolder(UiDataInfoContainer uiDataInfo, string layersFolder)
        {
            foreach (UiTableDataInfoContainer UserTableDataInfo in uiDataInfo.UiTableDataInfoCollection)
            {
                foreach (UiLayerDataInfoContainer UserLayerDataInfo in UserTableDataInfo.UiLayerDataInfoCollection)
                {
                    string newParentFolder = StringUtilities.RemovePathItemsFromEnd(UserLayerDataInfo.NamedLayer.ParentFolderInRepository, UserSettings.SpatialServerPathSeparator, 1);
                    UserLayerDataInfo.NamedLayer.ParentFolderInRepository = newParentFolder + layersFolder + UserSettings.SpatialServerPathSeparator;
                    string name = UserLayerDataInfo.NamedLayer.NameInRepository;
                    string newPath = StringUtilities.RemovePathItemsFromEnd(UserLayerDataInfo.NamedLayer.FullPathInRepository, UserSettings.SpatialServerPathSeparator, 2);
                    UserLayerDataInfo.NamedLayer.FullPathInRepository = newPath + layersFolder + UserSettings.SpatialServerPathSeparator + name;
                }
            }
        }
        /// <summary>
        /// Null or empty names pass through; a rejected name has its invalid characters replaced
        /// with underscores.
        /// </summary>
        private string CheckResourceForValidName(string name)
        {
            if (!string.IsNullOrEmpty(name) && !_validator.IsResourceNameValid(name))
            {
                return _validator.ReplaceInvalidCharsWith(name, '_');
            }
            return name;
        }
        /// <summary>
        /// Builds the lookup both naming paths use: all items at path, a layers folder name, and
        /// the non-folder items inside that folder.
        /// </summary>
        private async Task<NamedResourceContentContainer> GetAllNamedResourceContentAtPath(string path)
        {
            var contents = await _namedResourceHelper.GetResourcesForRepositoryPath(path);

            NamedResourceContentContainer namedResourceContainer = new NamedResourceContentContainer();
            List<string> contentsInLayersFolder = new List<string>();
            foreach (var item in contents)
            {
                // Folders are included, so a new table cannot take a folder's name.
                namedResourceContainer.NamedResourcesAtPath.Add(item);
                if (item.Type != ResourceType.Folder)
                {
                    if (item.Name.Contains(UserSettings.LayersFolder, StringComparison.CurrentCultureIgnoreCase))
                    {
                        contentsInLayersFolder.Add(RepositoryUtilities.GetResourceName(item.Name));
                    }
                }
            }
            // With any matching item present, the layers folder name is made unique against those
            // names; otherwise TempLayerFolder keeps the container's value.
            if (contentsInLayersFolder.Count > 0)
            {
                namedResourceContainer.TempLayerFolder = StringUtilities.RenameUntilUnique(namedResourceContainer.TempLayerFolder, UserSettings.RenameDigit, contentsInLayersFolder);
            }
            foreach (var content in contents)
            {
                // This match is case-sensitive; if no folder has the chosen name, the
                // layers-folder list stays empty.
                if (content.Type == ResourceType.Folder && RepositoryUtilities.GetResourceName(content.Name) == namedResourceContainer.TempLayerFolder)
                {
                    // Plain concatenation, so path must end with the separator; subfolders inside
                    // are dropped.
                    var resources = await _namedResourceHelper.GetResourcesForRepositoryPath(path + namedResourceContainer.TempLayerFolder);
                    foreach (var item in resources)
                    {
                        if (item.Type != ResourceType.Folder)
                        {
                            namedResourceContainer.NamedResourcesInLayersFolder.Add(item);
                        }
                    }
                }

            }

            return namedResourceContainer;
        }
    }
}
