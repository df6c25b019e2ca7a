/*
 * Drives the repository tree and a named connection's folder tree against a SpectrumServerFixture
 * started fresh in each test, after signing in as a given user. ViewModel builds a
 * ResourceRepoViewModel over the fixture's add-in service and loads its root. Expand sets
 * IsExpanded on a folder node and awaits its Children task to get the loaded nodes, and Maps
 * chains two such expansions to reach /Maps with its children loaded. Tests compare paths, names,
 * node types and IsSubAdmin with what they created on the server. ServerFolder reads a folder
 * straight from the service to confirm that a tree action reached the server.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using ObdaLor.Common.Config;
using ObdaLor.Common.Properties;
using ObdaLor.Core.Interfaces;
using ObdaLor.MiProInterOp.ObjectInfo.Maps;
using ObdaLor.ResourceViewer;
using ObdaLor.ResourceViewer.Models;
using ObdaLor.SpectrumSpatialInterop.Spatial.Common;
using ObdaLor.SpectrumSpatialInterop.Spatial.MIProAddin;
using ObdaLor.SpectrumSpatialInterop.Spatial.NamedResource;
using ObdaLor.SpectrumSpatialInterop.Spectrum;
using Xunit;

namespace ObdaLor.Tests
{
    /// <summary>
    /// Jobs 10 and 11: the repository tree and a named connection's folder tree, driven through the
    /// view models and nodes below the views, as the views expand and select them.
    /// </summary>
    public class RepositoryBrowseTests
    {
        /// <summary>
        /// Each call builds a new view model, so nodes from two calls are unrelated. Initialize
        /// hands over the controller that carries the fixture's service, and UpdateRoot then fills
        /// RepoItems.
        /// </summary>
        private static ResourceRepoViewModel ViewModel(SpectrumServerFixture server)
        {
            var viewModel = new ResourceRepoViewModel();
            viewModel.Initialize(new TestController { MiProAddinService = server.MiProAddinService }, true);
            viewModel.UpdateRoot();
            return viewModel;
        }

        /// <summary>
        /// Relies on the tree having exactly one root node; Single throws if there are none or
        /// several.
        /// </summary>
        private static DirectoryItem Root(SpectrumServerFixture server) => (DirectoryItem)ViewModel(server).RepoItems.Single();

        /// <summary>
        /// The folder /Maps of the tree, expanded with its children loaded.
        /// </summary>
        private static async Task<DirectoryItem> Maps(ResourceRepoViewModel viewModel)
        {
            // Expanding the root loads the top folders. Single then picks the node whose Path is
            // "/Maps" and throws if there is not exactly one.
            var maps = (DirectoryItem)(await Expand((DirectoryItem)viewModel.RepoItems[0])).Single(i => i.Path == "/Maps");
            // This second expansion loads the children of /Maps, so callers can read
            // maps.Children.Result without awaiting it.
            await Expand(maps);
            return maps;
        }

        /// <summary>
        /// Expands a node as the tree does and waits for its children to load.
        /// </summary>
        private static async Task<RepoItem[]> Expand(DirectoryItem folder)
        {
            // Setting IsExpanded starts the load, as the tree view would. The awaited children are
            // copied into an array so tests can index them.
            folder.IsExpanded = true;
            return (await folder.Children.Task).ToArray();
        }

        /// <summary>
        /// Bypasses the tree, so a test sees what the server holds. Entries come back as full
        /// paths, such as "/Maps/Old".
        /// </summary>
        private static async Task<string[]> ServerFolder(SpectrumServerFixture server, string path) =>
            (await server.MiProAddinService.GetResourcesForRepositoryPath(path)).Details.Content.Select(c => c.Name).ToArray();

        [Fact]
        public async Task AdminTreeListsTopFoldersThenAFoldersSubfoldersMapsAndTables()
        {
            using (var server = new SpectrumServerFixture())
            {
                await server.SignIn("admin");
                await server.MiProAddinService.CreateFolder("/Maps/Old");
                await server.MiProAddinService.Create("/Maps/World", ResourceType.NamedMapAndView, "{\"namedResourceType\":\"NamedMapAndView\"}", false);
                await server.MiProAddinService.Create("/Maps/Rivers", ResourceType.NamedTable, "{\"namedResourceType\":\"NamedTable\",\"connectionReference\":\""
                    + SpectrumServerFixture.FileConnection + "\",\"dataSourceType\":\"tab\",\"fileName\":\"world/rivers.tab\"}", false);

                var top = await Expand(Root(server));
                Assert.Equal(new[] { "/Connections", "/Maps", "/Samples", "/Users" }, top.Select(i => i.Path));
                Assert.All(top, i => Assert.True(i is DirectoryItem && i.IsSubAdmin));

                var maps = await Expand((DirectoryItem)top[1]);
                // Children are listed by name (Old, Rivers, World), not in creation order (Old,
                // World, Rivers). The node type follows the resource: a folder gives a
                // DirectoryItem, a NamedTable gives a TableItem and a NamedMapAndView gives a
                // MapItem.
                Assert.Equal(new[] { "Old", "Rivers", "World" }, maps.Select(i => i.Name));
                Assert.Equal(new[] { "/Maps/Old", "/Maps/Rivers", "/Maps/World" }, maps.Select(i => i.Path));
                Assert.IsType<DirectoryItem>(maps[0]);
                Assert.IsType<TableItem>(maps[1]);
                Assert.IsType<MapItem>(maps[2]);
            }
        }

        [Fact]
        public async Task SubAdminTreeShowsOnlyTheFoldersTheServerGivesAsAChainToTheirOwnFolder()
        {
            using (var server = new SpectrumServerFixture())
            {
                await server.SignIn("admin");
                await server.MiProAddinService.CreateFolder("/Users/bob/Drafts");
                // Admin creates the folder and bob then signs in, so bob's tree shows only the
                // chain /Users, /Users/bob, Drafts. For bob, /Users is not flagged IsSubAdmin but
                // his own folder is.
                await server.SignIn("bob");

                var users = Assert.IsType<DirectoryItem>(Assert.Single(await Expand(Root(server))));
                Assert.Equal("/Users", users.Path);
                Assert.False(users.IsSubAdmin);
                // /Users is not expanded before its children are awaited, so the test expects the
                // child in the chain to be available without an expansion.
                var bob = Assert.IsType<DirectoryItem>(Assert.Single(await users.Children.Task));
                Assert.Equal("/Users/bob", bob.Path);
                Assert.True(bob.IsSubAdmin);
                Assert.Equal("/Users/bob/Drafts", Assert.Single(await Expand(bob)).Path);
            }
        }

        [Fact]
        public async Task NewFoldersAreCreatedOnTheServerWithTheNextFreeName()
        {
            using (var server = new SpectrumServerFixture())
            {
                await server.SignIn("admin");
                var viewModel = ViewModel(server);
                var maps = await Maps(viewModel);

                // The loop runs twice. On the first pass the placeholder is named
                // Resources.NewFolder; once that folder exists, the next placeholder gets
                // NewFolderNameWithIndex formatted with 1.
                foreach (var name in new[] { Resources.NewFolder, string.Format(Resources.NewFolderNameWithIndex, 1) })
                {
                    viewModel.AddNewTreeNode(maps, null);
                    // Single requires exactly one placeholder, so the one from the first pass must
                    // already have been replaced by the reloaded real folder.
                    var newItem = maps.Children.Result.OfType<NewItem>().Single();
                    Assert.Equal(name, newItem.Name);
                    // The indexer gives the validation message for the Name property; an empty
                    // string means the name passes.
                    Assert.Equal("", newItem["Name"]);

                    // Creates the folder on the server; Created then completes with true.
                    await viewModel.NewFolderOnNameSet(newItem, null);
                    Assert.True(await newItem.Created.Task);
                    Assert.Contains("/Maps/" + name, await ServerFolder(server, "/Maps"));
                    // The tree has reloaded the folder from the server, so the new folder is a real node.
                    Assert.IsType<DirectoryItem>((await maps.Children.Task).Single(i => i.Name == name));
                }
            }
        }

        [Fact]
        public async Task ANewFolderNameWithAnIllegalCharacterIsRefusedWithItsMessage()
        {
            using (var server = new SpectrumServerFixture())
            {
                await server.SignIn("admin");
                var viewModel = ViewModel(server);
                var maps = await Maps(viewModel);
                viewModel.AddNewTreeNode(maps, null);
                var newItem = maps.Children.Result.OfType<NewItem>().Single();

                newItem.Name = "a:b";
                var message = string.Format(Resources.CannotContainIllegalCharacters, new ResourceNameValidator().InvalidCharactersAsCommaSeparatedList);
                // A colon is refused. Both the Name indexer and Error give
                // CannotContainIllegalCharacters, filled with the validator's list of characters.
                Assert.Equal(message, newItem["Name"]);
                Assert.Equal(message, newItem.Error);

                await viewModel.NewFolderOnNameSet(newItem, null);
                // With an invalid name, Created stays null and nothing reaches the server, so
                // /Maps remains empty there.
                Assert.Null(newItem.Created);
                Assert.Empty(await ServerFolder(server, "/Maps"));
            }
        }

        [Fact]
        public async Task ConnectionBrowserListsOnlyTheFoldersOfTheFileConnection()
        {
            using (var server = new SpectrumServerFixture())
            {
                await server.SignIn("admin");
                var viewModel = new ConnectionFolderBrowserViewModel();
                // The browser is rooted at a ConnectionItem whose Path is the connection's name
                // rather than a repository path.
                viewModel.Initialize(new TestController { MiProAddinService = server.MiProAddinService }, new ConnectionItem { Path = SpectrumServerFixture.FileConnection });
                viewModel.UpdateRoot();
                var root = (ConnectionDirectoryItem)viewModel.RepoItems.Single();
                Assert.Equal("files", root.Name);

                root.IsExpanded = true;
                var top = (await root.Children.Task).ToArray();
                // Only folders appear, in name order.
                Assert.Equal(new[] { "shapes", "world" }, top.Select(i => i.Name));

                // world holds roads.tab and rivers.tab beside the folder old; shapes holds only a file.
                top[1].IsExpanded = true;
                // The child Path is relative to the connection root ("world/old"), while Name is
                // just its last segment.
                var world = Assert.Single(await ((ConnectionDirectoryItem)top[1]).Children.Task);
                Assert.Equal("world/old", world.Path);
                Assert.Equal("old", world.Name);
                // shapes is only selected, not expanded, yet its Children task is awaited; here it
                // completes empty because shapes holds no folder.
                top[0].IsSelected = true;
                Assert.Empty(await ((ConnectionDirectoryItem)top[0]).Children.Task);
            }
        }
    }
}
