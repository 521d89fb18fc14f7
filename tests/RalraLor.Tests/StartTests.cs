/*
 * A new BarcodeReader starts with the engine's defaults, except for Photometric and LicenseKey,
 * which come from the wrapper. The test also shows that ReleaseResources can be called twice,
 * followed by Dispose.
 */
using RalraLor;
using Xunit;

public class StartTests
{
	[Fact]
	public void NewReaderHoldsTheEngineDefaultsAndReleasesTwice()
	{
		var reader = new BarcodeReader();
		Assert.Equal(1, reader.LineJump);
		Assert.Equal(1, reader.ReadCode39);
		Assert.Equal(0, reader.ReadPatchCodes);
		Assert.Equal(4, reader.MinLength);
		Assert.Equal(999, reader.MaxLength);
		Assert.Equal(15, reader.ScanDirection);
		Assert.Equal("", reader.Pattern);
		// The wrapper's own defaults win over the engine's.
		Assert.Equal(1, reader.Photometric);
		Assert.Equal("", reader.LicenseKey);
		reader.ReleaseResources();
		reader.ReleaseResources();
		reader.Dispose();
	}
}
