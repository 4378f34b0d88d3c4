/*
 * Holds the plug-in settings and a last-update time, which stays at its default until set.
 */
using System;

namespace Obsalin;

public class AppSession
{
	public AppSettings Cfg { get; set; } = new AppSettings();

	public DateTime LastUpdate { get; set; }
}
