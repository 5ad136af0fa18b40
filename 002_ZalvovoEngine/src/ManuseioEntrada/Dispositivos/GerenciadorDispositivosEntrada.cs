/*
 * An ECS system that owns the input devices. At construction it registers each Xbox 360 pad found
 * connected among the four player indices, each connected generic gamepad by instance GUID, and a
 * keyboard. Each Update polls 360 pads, then generic pads, then the keyboard. Lookups by player
 * index or GUID return the registered device or create and register one, so later updates include
 * it.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework;
using Zalvovo.Engine.ManuseioEntrada.GamePadsGenericos;
using Zalvovo.Ecs;

namespace Zalvovo.Engine.ManuseioEntrada.Dispositivos
{
	/// <summary>
	/// Classe responsável por manipular os dispositivos de input do jogo.
	/// </summary>
	public class GerenciadorDispositivosEntrada : Ecs.System
	{
		#region Campos globais de classe.

		/// <summary>
		/// Exposed as mutable lists through the properties; anything added there is also polled by
		/// Update.
		/// </summary>
		private readonly IList<DispositivoControle360> dispositivosControle360 = new List<DispositivoControle360>();
		private readonly IList<DispositivoControleGenerico> dispositivosControleGenerico = new List<DispositivoControleGenerico>();

		#endregion

		#region Propriedades.

		public IList<DispositivoControle360> DispositivosControle360
		{
			get { return dispositivosControle360; }
		}

		public IList<DispositivoControleGenerico> DispositivosControleGenerico
		{
			get { return dispositivosControleGenerico; }
		}

		public DispositivoTeclado DispositivoTeclado { get; private set; }

		#endregion

		/// <summary>
		/// Construtor.
		/// </summary>
		public GerenciadorDispositivosEntrada(int processOrder)
			: base(processOrder)
		{
			// Must run here so DispositivoTeclado is non-null before the first Update dereferences
			// it.
			InicializarDispositivos();
		}

		/// <summary>
		/// frameJogo is not used; every registered device is polled on each call regardless of the
		/// frame.
		/// </summary>
		public override void Update(long frameJogo)
		{
			foreach (DispositivoControle360 dispositivo in dispositivosControle360)
			{
				dispositivo.Update();
			}

			foreach (DispositivoControleGenerico dispositivo in dispositivosControleGenerico)
			{
				dispositivo.Update();
			}

			DispositivoTeclado.Update();
		}

		/// <summary>
		/// Linear search by player index; on a miss a device is created even for a disconnected
		/// pad, so repeated calls return that same instance.
		/// </summary>
		public DispositivoControle360 Controle360PorIndice(PlayerIndex indiceControle)
		{
			foreach (var dispositivoController360 in dispositivosControle360)
			{
				if (dispositivoController360.IndiceJogador == indiceControle)
				{
					return dispositivoController360;
				}
			}

			var dispositivo = new DispositivoControle360(indiceControle);
			dispositivosControle360.Add(dispositivo);

			return dispositivo;
		}

		/// <summary>
		/// Same lookup-or-create rule as Controle360PorIndice, keyed by instance GUID.
		/// </summary>
		public DispositivoControleGenerico ObterControleGenerico(Guid guidControle)
		{
			foreach (var dispositivo in dispositivosControleGenerico)
			{
				if (dispositivo.GuidInstancia == guidControle)
				{
					return dispositivo;
				}
			}

			var novoControle = new DispositivoControleGenerico(guidControle);
			dispositivosControleGenerico.Add(novoControle);

			return novoControle;
		}

		private void InicializarDispositivos()
		{
			// Connection is checked only once; a pad plugged in later is added only through
			// Controle360PorIndice.
			GamePadCapabilities capabilitiesControle1 = GamePad.GetCapabilities(PlayerIndex.One);
			if (capabilitiesControle1.IsConnected)
			{
				dispositivosControle360.Add(new DispositivoControle360(PlayerIndex.One));
			}

			GamePadCapabilities capabilitiesControle2 = GamePad.GetCapabilities(PlayerIndex.Two);
			if (capabilitiesControle2.IsConnected)
			{
				dispositivosControle360.Add(new DispositivoControle360(PlayerIndex.Two));
			}

			GamePadCapabilities capabilitiesControle3 = GamePad.GetCapabilities(PlayerIndex.Three);
			if (capabilitiesControle3.IsConnected)
			{
				dispositivosControle360.Add(new DispositivoControle360(PlayerIndex.Three));
			}

			GamePadCapabilities capabilitiesControle4 = GamePad.GetCapabilities(PlayerIndex.Four);
			if (capabilitiesControle4.IsConnected)
			{
				dispositivosControle360.Add(new DispositivoControle360(PlayerIndex.Four));
			}

			// Generic pads connected after construction are added only through
			// ObterControleGenerico.
			foreach (GamePadGenerico controleConectado in GamePadGenerico.GamePadsGenericosConectados)
			{
				dispositivosControleGenerico.Add(new DispositivoControleGenerico(controleConectado.GuidInstancia));
			}

			DispositivoTeclado = new DispositivoTeclado();
		}
	}
}
