using UnityEngine;
using Xunit;

namespace Tests
{
	public class ChronometerTests
	{
		[Fact]
		public void StartTickPenaltyAndTexts()
		{
			StandIn.Reset();
			ap crono = new GameObject("GameLogic").AddComponent<ap>();
			Assert.Equal("00:00", crono.TiempoCronoTexto());
			StandIn.Frame(5f);
			crono.IniciarCronometro();
			StandIn.Frame(125.5f);
			crono.Cronometro();
			Assert.Equal("02:05", crono.TiempoCronoTexto());
			Assert.Equal("02:05:50", crono.TiempoCronoTextoExacto());
			crono.AplicarPenalizacion(10);
			Assert.Equal("02:15:50", crono.TiempoCronoTextoExacto());
			crono.Cronometro();
			Assert.Equal(125.5f, crono.TiempoCronoNumerico(), 3);
			// Minutes are not carried into hours: 3725 s becomes 62:05.
			Assert.Equal("62:05:00", crono.FormatearTiempo(3725));
		}
	}
}
