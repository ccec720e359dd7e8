// Stand-in for the maker's SERP.Framework and SERP.FileManagementService libraries, which no
// registry serves: only the members that SERP.Portal.ImageCommon uses.
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;

using SERP.FileManagementService.Business;
using SERP.FileManagementService.ImageThumbnailGenerator.Implement;
using SERP.Framework.Images;

using System.Collections.Generic;
using System.IO;

namespace SERP.Framework.Images
{
	public class ThumbnailProfile
	{
		public string Name { get; set; }
		public int Width { get; set; }
		public int Height { get; set; }
		public int ImageQuality { get; set; }
	}
}

namespace SERP.FileManagementService.Business
{
	public class FileSettings
	{
		public string StoragePath { get; set; }
	}
}

namespace SERP.FileManagementService.ImageThumbnailGenerator
{
	public class ThumbnailConfiguration
	{
		public string OutputFolder { get; set; }
		public List<ThumbnailProfile> Profiles { get; set; }
	}

	public interface IImageThumbnailProcessor
	{
		string BuildThumbnailFileName(string imageUrl, ThumbnailProfile thumbnailProfile);
	}

	public class ImageThumbnailProcessor : IImageThumbnailProcessor
	{
		public string BuildThumbnailFileName(string imageUrl, ThumbnailProfile thumbnailProfile)
		{
			var fileName = Path.GetFileName(imageUrl.Split('?', '#')[0]);
			return Path.GetFileNameWithoutExtension(fileName) + "_" + thumbnailProfile.Name + Path.GetExtension(fileName);
		}
	}

	public interface INodeImageThumbnailProcessor
	{
		string GetThumbnailUrl(string imageUrl, ThumbnailProfile thumbnailProfile);
		string BuildThumbnailPath(string imgUrl);
	}

	public static class ServiceCollectionExtensions
	{
		public static IServiceCollection RegisterImageThumbnailGeneratorComponents(this IServiceCollection services, IConfiguration configuration)
		{
			services.AddSingleton(provider => configuration.GetSection("FileSettings").Get<FileSettings>());
			services.AddSingleton(new ThumbnailConfiguration());
			services.AddSingleton<IImageThumbnailProcessor, ImageThumbnailProcessor>();
			services.AddScoped<INodeImageThumbnailProcessor, NodeImageThumbnailProcessor>();
			return services;
		}
	}
}

namespace SERP.FileManagementService.ImageThumbnailGenerator.Implement
{
	public class NodeImageThumbnailProcessor : INodeImageThumbnailProcessor
	{
		private readonly ThumbnailConfiguration _thumbnailConfiguration;
		private readonly IImageThumbnailProcessor _imageThumbnailProcessor;

		public NodeImageThumbnailProcessor(
			ThumbnailConfiguration thumbnailConfiguration,
			FileSettings fileSettings,
			IImageThumbnailProcessor imageThumbnailProcessor,
			ILogger<NodeImageThumbnailProcessor> logger)
		{
			_thumbnailConfiguration = thumbnailConfiguration;
			_imageThumbnailProcessor = imageThumbnailProcessor;
		}

		public virtual string GetThumbnailUrl(string imageUrl, ThumbnailProfile thumbnailProfile)
		{
			return Path.Combine(BuildThumbnailPath(imageUrl), _imageThumbnailProcessor.BuildThumbnailFileName(imageUrl, thumbnailProfile));
		}

		public virtual string BuildThumbnailPath(string imgUrl)
		{
			return _thumbnailConfiguration.OutputFolder;
		}
	}
}
