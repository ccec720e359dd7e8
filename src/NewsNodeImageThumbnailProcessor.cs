/*
 * Turns the absolute URL of a stored image into the public URL of one of its thumbnails, keeping
 * the image's host and folder. GetThumbnailUrl takes the folder from BuildThumbnailPath and the
 * file name from the injected thumbnail processor, then joins them onto the scheme and authority
 * of the original URL.
 */
using Microsoft.Extensions.Logging;

using SERP.FileManagementService.Business;
using SERP.FileManagementService.ImageThumbnailGenerator;
using SERP.FileManagementService.ImageThumbnailGenerator.Implement;
using SERP.Framework.Images;

using System;
using System.IO;

namespace SERP.Portal.ImageCommon
{
    public class NewsNodeImageThumbnailProcessor : NodeImageThumbnailProcessor, INodeImageThumbnailProcessor
    {
        private readonly IImageThumbnailProcessor _imageThumbnailProcessor;
		private readonly ThumbnailConfiguration _thumbnailConfiguration;
		private readonly FileSettings _fileSettings;
		private readonly ILogger<NodeImageThumbnailProcessor> _logger;

        /// <summary>
        /// The same four dependencies go to the base class and are also kept in this class's own
        /// fields.
        /// </summary>
        public NewsNodeImageThumbnailProcessor(
		    ThumbnailConfiguration thumbnailConfiguration,
            FileSettings fileSettings,
            IImageThumbnailProcessor imageThumbnailProcessor,
            ILogger<NodeImageThumbnailProcessor> logger) : base(thumbnailConfiguration, fileSettings, imageThumbnailProcessor, logger)
        {
            _thumbnailConfiguration = thumbnailConfiguration;
            _fileSettings = fileSettings;
            _logger = logger;
            _imageThumbnailProcessor = imageThumbnailProcessor;
        }

		public override string GetThumbnailUrl(string imageUrl, ThumbnailProfile thumbnailProfile)
		{
			// The Uri constructor accepts only an absolute URL here and throws on a relative one.
			var uriAddress = new Uri(imageUrl);
			var baseUrl = uriAddress.GetLeftPart(UriPartial.Authority);
			var thumbFolder = BuildThumbnailPath(imageUrl);
			var thumbFileName = _imageThumbnailProcessor.BuildThumbnailFileName(imageUrl, thumbnailProfile);
			var fullPath = Path.Combine(thumbFolder, thumbFileName);
			// With any leading backslash removed, the joined path is resolved against baseUrl, so
			// it ends up under that host.
			return new Uri(new Uri(baseUrl), fullPath.TrimStart('\\')).ToString();
		}

		public override string BuildThumbnailPath(string imgUrl)
		{
			var uriAddress = new Uri(imgUrl);
			// The folder is that of the image's own URL path, so "/a/b/pic.jpg" gives the "a/b"
			// folder in the platform's path separator form.
			return Path.GetDirectoryName(uriAddress.AbsolutePath);
		}
	}
}
