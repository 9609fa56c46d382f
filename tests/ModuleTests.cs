using System;
using Xunit;

public unsafe class ModuleTests
{
	[Fact]
	public void StartRunsTheModuleStartUpCode()
	{
		Assert.Equal(Math.PI / 180.0, Module1.aob, 12);
		Assert.Equal(180.0 / Math.PI, Module1.aqj, 12);
	}
}
