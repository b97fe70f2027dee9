using UnityEngine;
using Xunit;

namespace Tests
{
	public class StartTests : GameTest
	{
		[Fact]
		public void StartShowsEnglishSubtitleAndOpensMenuAfterOneSecond()
		{
			Assert.Equal("ESCENA_PRESENTACION", Scene);
			Assert.Equal(TextoJuego.presenta, Find<GUIText>("subtitulo").text);
			Assert.Equal("Presents", TextoJuego.presenta);
			Run("wait 0.95");
			Assert.Equal("ESCENA_PRESENTACION", Scene);
			Assert.Contains("[scene] MENU_PRINCIPAL", Run("wait 0.1"));
		}
	}

	public class SpanishStartTests : GameTest
	{
		public SpanishStartTests() : base("es_ES.UTF-8") { }

		[Fact]
		public void SpanishDeviceGetsSpanishSubtitle()
		{
			Assert.Equal(TextoJuego.array_presenta[0], Find<GUIText>("subtitulo").text);
		}
	}
}
