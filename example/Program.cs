/*
 * Builds configuration from the command-line arguments, registers the portal thumbnail components
 * with logging, and resolves the node thumbnail processor from a scope. It then prints the
 * configured output folder, and for every image address prints each profile's name and thumbnail
 * URL.
 */
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;

using SERP.FileManagementService.ImageThumbnailGenerator;

using System;
using System.Linq;

namespace SERP.Portal.ImageCommon.Example
{
	public static class Program
	{
		public static void Main(string[] args)
		{
			var configuration = new ConfigurationBuilder().AddCommandLine(args).Build();
			using var provider = new ServiceCollection().AddLogging().RegisterPortalImageThumbnailGeneratorComponents(configuration).BuildServiceProvider();
			using var scope = provider.CreateScope();
			var processor = scope.ServiceProvider.GetRequiredService<INodeImageThumbnailProcessor>();
			var thumbnailConfiguration = provider.GetRequiredService<ThumbnailConfiguration>();
			Console.WriteLine(thumbnailConfiguration.OutputFolder);
			// Arguments beginning with "--" are read as settings by AddCommandLine, so only the
			// remaining arguments are treated as image addresses.
			foreach (var imageUrl in args.Where(argument => !argument.StartsWith("--")))
			{
				foreach (var profile in thumbnailConfiguration.Profiles)
				{
					Console.WriteLine(profile.Name + " " + processor.GetThumbnailUrl(imageUrl, profile));
				}
			}
		}
	}
}
