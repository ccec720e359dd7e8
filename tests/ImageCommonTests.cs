/*
 * xUnit tests that build the portal registrations from command-line settings and check three
 * things: the thumbnail configuration, the concrete processor type, and the URLs and folders the
 * processor produces for sample image addresses.
 */
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;

using SERP.FileManagementService.ImageThumbnailGenerator;

using System;

using Xunit;

namespace SERP.Portal.ImageCommon.Tests
{
	public class ImageCommonTests
	{
		private static IServiceProvider BuildProvider(params string[] args)
		{
			var configuration = new ConfigurationBuilder().AddCommandLine(args).Build();
			// Returns the provider of a new scope rather than the root provider, so the processor
			// is resolved inside a scope.
			return new ServiceCollection().AddLogging().RegisterPortalImageThumbnailGeneratorComponents(configuration).BuildServiceProvider().CreateScope().ServiceProvider;
		}

		/// <summary>
		/// xUnit creates a new class instance for each test, so each test gets its own provider
		/// built with the storage path "/srv/files".
		/// </summary>
		private readonly IServiceProvider _provider = BuildProvider("--FileSettings:StoragePath=/srv/files");

		private INodeImageThumbnailProcessor Processor => _provider.GetRequiredService<INodeImageThumbnailProcessor>();

		[Fact]
		public void RegistersThePortalSettingsOverTheBaseOnes()
		{
			var thumbnailConfiguration = _provider.GetRequiredService<ThumbnailConfiguration>();
			// The output folder is expected to be the storage path followed by "thumbnails",
			// joined with a backslash.
			Assert.Equal("/srv/files\\thumbnails", thumbnailConfiguration.OutputFolder);
			Assert.Equal(new[] { PortalConstants.ThumbnailProfileXs, PortalConstants.ThumbnailProfileSm, PortalConstants.ThumbnailProfileMd, PortalConstants.ThumbnailProfileLg, PortalConstants.ThumbnailProfileXl, PortalConstants.ThumbnailProfilePortrait }, thumbnailConfiguration.Profiles);
			Assert.IsType<NewsNodeImageThumbnailProcessor>(Processor);
			// Building with no arguments leaves FileSettings:StoragePath unset, and the test
			// expects a NullReferenceException in that case.
			Assert.Throws<NullReferenceException>(() => BuildProvider());
		}

		[Fact]
		public void ThumbnailUrlIsOnTheImageHostInTheImageFolder()
		{
			// Example: "?v=3" is dropped, and "a.jpg" becomes "a_xs.jpg" in the same host and
			// folder. A relative address with no scheme is expected to throw UriFormatException.
			Assert.Equal("http://cdn.example.com/news/2/a_xs.jpg", Processor.GetThumbnailUrl("http://cdn.example.com/news/2/a.jpg?v=3", PortalConstants.ThumbnailProfileXs));
			Assert.Throws<UriFormatException>(() => Processor.GetThumbnailUrl("news/2/a.jpg", PortalConstants.ThumbnailProfileXs));
		}

		[Fact]
		public void ThumbnailPathIsTheFolderOfTheAddressPath()
		{
			// The query, the fragment and the file name are all removed, leaving only the folder
			// part of the address path.
			Assert.Equal("/news/2", Processor.BuildThumbnailPath("http://cdn.example.com/news/2/a.jpg?v=3#top"));
		}
	}
}
