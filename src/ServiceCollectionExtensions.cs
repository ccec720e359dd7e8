/*
 * Registers the portal's thumbnail services on top of the shared generator components. It reads
 * FileSettings from configuration and builds one ThumbnailConfiguration from the storage path and
 * every PortalConstants profile. It then registers the news processor as the
 * INodeImageThumbnailProcessor.
 */
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using SERP.FileManagementService.Business;
using SERP.FileManagementService.ImageThumbnailGenerator;
using SERP.Framework.Images;
using System.Collections.Generic;

namespace SERP.Portal.ImageCommon
{
	public static class ServiceCollectionExtensions
	{
		public static IServiceCollection RegisterPortalImageThumbnailGeneratorComponents(this IServiceCollection services, IConfiguration configuration)
		{
			// The shared components are added first, so the registrations below come later; when a
			// single instance is resolved, the later registration is the one used.
			services.RegisterImageThumbnailGeneratorComponents(configuration);

			// If the "FileSettings" section is missing, Get returns null, and reading StoragePath
			// on the next statement then throws.
			var fileSettings = configuration.GetSection("FileSettings").Get<FileSettings>();

            var thumbnailConfiguration = new ThumbnailConfiguration
            {
                OutputFolder = fileSettings.StoragePath + "\\thumbnails",
                Profiles = new List<ThumbnailProfile> { 
                    PortalConstants.ThumbnailProfileXs,
                    PortalConstants.ThumbnailProfileSm,
                    PortalConstants.ThumbnailProfileMd,
                    PortalConstants.ThumbnailProfileLg,
					PortalConstants.ThumbnailProfileXl,
                    PortalConstants.ThumbnailProfilePortrait
                }
            };

            // This single instance holds the shared PortalConstants profile objects themselves.
            services.AddSingleton(typeof(ThumbnailConfiguration), thumbnailConfiguration);

			// Each scope gets its own processor.
			services.AddScoped<INodeImageThumbnailProcessor, NewsNodeImageThumbnailProcessor>();

			return services;
		}
	}
}
