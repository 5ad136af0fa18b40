/*
 * Short backward dash. On entry the character stays controllable and gets the configured
 * horizontal impulse and friction, with all other motion zero; a dash effect is added in front and
 * a sound plays. Each update advances physics. When the animation ends, motion is zeroed and the
 * character goes to Gingando. Any of the listed ground actions may interrupt it.
 */
using Microsoft.Xna.Framework;
using Zalvovo.Engine;
using Zalvovo.TrafMinimal.New;
using Zalvovo.TrafMinimal.Sparks;
using Zalvovo.TrafMinimal.Som;
using System.Collections.Generic;

namespace Zalvovo.TrafMinimal.Personagens.Cristiano.Estados
{
	public class EstadoDashTrasCurto : Jogabilidade.EstadoPersonagem
	{
        public EstadoDashTrasCurto(Personagem personagem)
            : base("DashTrasCurto", "Dash01", personagem) { }

		/// <summary>
		/// Each getter reads the character's constants table on every access, not a cached copy.
		/// </summary>
		private float Atrito { get { return Constantes.Cristiano.Float("DashTrasCurto.Atrito"); } }
		private float ImpulsoHorizontal { get { return Constantes.Cristiano.Float("DashTrasCurto.ImpulsoHorizontal"); } }

		protected override ICollection<string> GerarIdsProximasAcoesPossiveis()
		{
			return new List<string>
			{
				"Especial2EmPe", "Especial1EmPe",
				"TrafBaixoTrasEmPe", "TrafBaixoEmPe", "TrafCimaEmPe",
				"TrafFrenteEmPe", "TrafTrasEmPe", "TrafEmPe",
				"PrepararPuloTras", "PrepararPuloFrente", "PrepararPuloReto"
			};
		}

		protected override void OnInicializar()
		{
			personagem.EstaControlavel = true;

			personagem.AplicarFisica(
				ImpulsoHorizontal, 0f, Atrito, 0f, 0f, 0f, true);
			telaLuta.InserirSpark(new Dash(personagem.Posicao, personagem.ViradoParaDireita), PosicaoNaCamada.Frente);

			Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Dash 1").Play();
		}

		public override void Update(int frameAtual)
		{
			personagem.AtualizarFisica();
			if (AnimacaoChegouAoFim())
			{
				// Motion is zeroed before the switch so Gingando starts from rest rather than
				// sliding on the dash's remaining velocity.
				personagem.AplicarFisica(0f, 0f, 0f, 0f, 0f, 0f, true);
				personagem.ControladorEstados.TrocarEstado("Gingando", 1);
			}
		}
	}
}
