/*
 * Runs the landing of the forward second special. Entry takes away control and applies a
 * horizontal impulse with friction. Each Update advances physics, adds a landing spark and sound
 * at FrameEfeitoPouso, and plays a dash sound with a dash spark at FrameEfeitoRasteira. It returns
 * to Gingando when the animation ends.
 */
using Zalvovo.Engine;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.Personagens;
using Zalvovo.TrafMinimal.New;
using Zalvovo.TrafMinimal.Sparks;

namespace Zalvovo.TrafMinimal.Personagens.Lourenco.Estados
{

	public class EstadoEspecial2EmPeFrentePousando : EstadoPersonagem
	{
		public EstadoEspecial2EmPeFrentePousando(Personagem personagem) : base("Especial2EmPeFrentePousando", "Especial02Fin02chao", personagem)
		{
			Especial = true;
		}

		private float ImpulsoHorizontal { get { return Constantes.Lourenco.Float("Especial2EmPeFrentePousando.ImpulsoHorizontal"); } }
		private float AtritoHorizontal { get { return Constantes.Lourenco.Float("Especial2EmPeFrentePousando.AtritoHorizontal"); } }
		private int FrameEfeitoPouso { get { return Constantes.Lourenco.Int("Especial2EmPeFrentePousando.FrameEfeitoPouso"); } }
		private int FrameEfeitoRasteira { get { return Constantes.Lourenco.Int("Especial2EmPeFrentePousando.FrameEfeitoRasteira"); } }

		public override bool DeAtaque { get { return true;} }

		protected override void OnInicializar()
		{
			personagem.EstaControlavel = false;
			personagem.AplicarFisica(ImpulsoHorizontal, 0, AtritoHorizontal, 0, 0, 0);
		}

		public override void Update(int frameAtual)
		{
			// Physics runs before the effect frames, so the Dash spark gets the position after
			// this frame's movement.
			personagem.AtualizarFisica();
			if (frameAtual == FrameEfeitoPouso)
			{
                telaLuta.InserirSpark(new Pouso(personagem), PosicaoNaCamada.Frente);
                Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Aterrissagem").Play();
			}
			if (frameAtual == FrameEfeitoRasteira)
			{
				Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Dash 1").Play();
				// The Dash spark receives the inverse of ViradoParaDireita.
				telaLuta.InserirSpark(new Dash(personagem.Posicao, !personagem.ViradoParaDireita), PosicaoNaCamada.Frente);
			}
			if (AnimacaoChegouAoFim())
			{
				personagem.ControladorEstados.TrocarEstado("Gingando", 1);
			}
		}
	}
}
