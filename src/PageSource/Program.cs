/*
 * Opens the URL given as the first argument in Chrome, writes the page source to the file named in
 * app settings, then quits the browser and ends the process.
 */
using System;
using System.Configuration;
using System.IO;
using OpenQA.Selenium;
using OpenQA.Selenium.Chrome;
namespace Crawler
{
    class Program
    {
        static void Main(string[] args)
        {
            // With no argument this throws before any browser starts.
            string url = args[0];
            var driver = new ChromeDriver(ConfigurationManager.AppSettings["ChromeDriverFolder"]);
            // The browser and its driver quit even where navigation or writing the file throws.
            try
            {
                driver.Manage().Timeouts().ImplicitWait = TimeSpan.FromSeconds(30);
                driver.Navigate().GoToUrl(url);
                // This is the browser's current DOM, not the raw HTTP response.
                string source = driver.PageSource;
                File.WriteAllText(ConfigurationManager.AppSettings["SourceFile"], source);
            }
            finally
            {
                driver.Quit();
            }
            // This is reached only when navigation and the file write both succeed.
            Environment.Exit(0);
        }
    }
}
