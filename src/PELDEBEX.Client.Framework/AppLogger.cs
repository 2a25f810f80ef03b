using System;
using Microsoft.Extensions.Logging;

namespace PELDEBEX.Client.Framework
{
	public static class AppLogger
	{
		/// <summary>
		/// One console-backed factory is shared by every logger for the life of the process.
		/// </summary>
		private static readonly ILoggerFactory factory = LoggerFactory.Create(builder => builder.AddConsole());

		public static ILogger CreateLogger(Type type)
		{
			return factory.CreateLogger(type);
		}
	}
}
