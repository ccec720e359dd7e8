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
			return new ServiceCollection().AddLogging().RegisterPortalImageThumbnailGeneratorComponents(configuration).BuildServiceProvider().CreateScope().ServiceProvider;
		}

		private readonly INodeImageThumbnailProcessor _processor = BuildProvider("--FileSettings:StoragePath=/srv/files").GetRequiredService<INodeImageThumbnailProcessor>();

		[Fact]
		public void RegistersThePortalSettingsOverTheBaseOnes()
		{
			var thumbnailConfiguration = BuildProvider("--FileSettings:StoragePath=/srv/files").GetRequiredService<ThumbnailConfiguration>();
			Assert.Equal("/srv/files\\thumbnails", thumbnailConfiguration.OutputFolder);
			Assert.Equal(new[] { PortalConstants.ThumbnailProfileXs, PortalConstants.ThumbnailProfileSm, PortalConstants.ThumbnailProfileMd, PortalConstants.ThumbnailProfileLg, PortalConstants.ThumbnailProfileXl, PortalConstants.ThumbnailProfilePortrait }, thumbnailConfiguration.Profiles);
			Assert.IsType<NewsNodeImageThumbnailProcessor>(_processor);
			Assert.Throws<NullReferenceException>(() => BuildProvider());
		}

		[Fact]
		public void ThumbnailUrlIsOnTheImageHostInTheImageFolder()
		{
			Assert.Equal("http://cdn.example.com/news/2/a_xs.jpg", _processor.GetThumbnailUrl("http://cdn.example.com/news/2/a.jpg?v=3", PortalConstants.ThumbnailProfileXs));
			Assert.Throws<UriFormatException>(() => _processor.GetThumbnailUrl("news/2/a.jpg", PortalConstants.ThumbnailProfileXs));
		}

		[Fact]
		public void ThumbnailPathIsTheFolderOfTheAddressPath()
		{
			Assert.Equal("/news/2", _processor.BuildThumbnailPath("http://cdn.example.com/news/2/a.jpg?v=3#top"));
		}
	}
}
