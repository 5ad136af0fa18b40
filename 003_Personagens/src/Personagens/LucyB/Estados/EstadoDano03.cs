/*
 * Hit reaction for LucyB: entry removes control and adds an X spark only while life is above 0; on
 * frame 2 the vertical motion settles, and the state falls to DanoCaindo once floor height is
 * reached.
 */
using Zalvovo.TrafMinimal.Jogabilidade;
using Microsoft.Xna.Framework;
using Zalvovo.TrafMinimal.Sparks;
using Zalvovo.TrafMinimal.New;

namespace Zalvovo.TrafMinimal.Personagens.LucyB.Estados
{
	public class EstadoDano03 
        : EstadoPersonagem
	{
		public EstadoDano03(Personagem personagem)
			: base("Dano03", "Dano03", personagem) {

			
		}

		#region Privados
	
		protected override void OnInicializar()
		{
			personagem.EstaControlavel = false;
            if (personagem.Vida > 0)
                telaLuta.InserirSpark(new Sparks.X(personagem), PosicaoNaCamada.Frente);
		}
		#endregion

		#region Interface

		public override void Update(int frameAtual)
		{
			// The airborne check and vertical reset run once, on frame 2, instead of at entry.
			if (frameAtual == 2)
			{
				if (personagem.Posicao.Y < cenario.AlturaChao)
				{
					personagem.EstaNoChao = false;
				}
				if (personagem.EstaNoChao
					&& personagem.Velocidade.Y > 0
					&& personagem.Aceleracao.Y > 0)
				{
					personagem.Velocidade = new Vector2(personagem.Velocidade.X, 0);
					personagem.Aceleracao = new Vector2(personagem.Aceleracao.X, 0);
				}
			}
			personagem.AtualizarFisica();
			// The state holds while airborne or before frame 2, so even a grounded hit plays its
			// first frames.
			if (personagem.Posicao.Y < cenario.AlturaChao || frameAtual < 2)
			{
				return;
			}
		    personagem.ControladorEstados.TrocarEstado("DanoCaindo");
		}

	    #endregion
    }
}
