/*
 * Checks that the assembly holding Service carries the version constants from AssemblyProperties.
 */
using System;
using System.Diagnostics;
using OpcXml.Da10;
using Xunit;

namespace OpcXml.Tests
{
    public class AssemblyPropertiesTests
    {
        [Fact]
        public void AssemblyCarriesTheVersion()
        {
            var assembly = typeof(Service).Assembly;
            Assert.Equal(new Version(AssemblyProperties.AssemblyVersion), assembly.GetName().Version);
            // FileVersion is read from the assembly file on disk and compared as a string.
            Assert.Equal(AssemblyProperties.AssemblyFileVersion, FileVersionInfo.GetVersionInfo(assembly.Location).FileVersion);
        }
    }
}
