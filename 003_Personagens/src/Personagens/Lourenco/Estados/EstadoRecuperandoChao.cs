/*
 * Recovery roll on hitting the floor. On entry it stops all motion, snaps to the floor and plays
 * landing effects, then starts a dash with friction along with its sound and spark. It returns to
 * Gingando when the animation ends.
 */
using Microsoft.Xna.Framework;
using Zalvovo.Engine;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.New;
using Zalvovo.TrafMinimal.Som;
using Zalvovo.TrafMinimal.Sparks;
using System.Collections.Generic;

namespace Zalvovo.TrafMinimal.Personagens.Lourenco.Estados
{
    public class EstadoRecuperandoChao : EstadoPersonagem
    {
        public EstadoRecuperandoChao(Personagem personagem)
            : base("RecuperandoChao", "RecuperaQueda02", personagem)
        { }

        /// <summary>
        /// Both values are looked up in Constantes.Lourenco under RecuperandoChao keys on each
        /// access.
        /// </summary>
        private float Atrito
        {
            get { return Constantes.Lourenco.Float("RecuperandoChao.Atrito"); }
        }

        private float ImpulsoHorizontal
        {
            get { return Constantes.Lourenco.Float("RecuperandoChao.ImpulsoHorizontal"); }
        }

        protected override IList<FalaEstado> GerarFalasEstado()
        {
            return new List<FalaEstado>
            {
                new FalaEstado("143", 4),
                new FalaEstado("164", 4)
            };
        }

        protected override void OnInicializar()
        {
            personagem.EstaNoChao = true;
            personagem.EstaControlavel = false;

            // Motion is cleared and the character is snapped to AlturaChao before the dash. This
            // way leftover fall speed does not mix with the new impulse.
            personagem.AplicarFisica(0, 0, 0, 0, 0, 0, true);
            personagem.Posicao = new Vector2(personagem.Posicao.X, cenario.AlturaChao);
            CorrigirLado(false);

            telaLuta.InserirSpark(new Pouso(personagem), PosicaoNaCamada.Frente);
            Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Aterrissagem").Play();

            // The dash impulse with friction is set after the landing effects, so the dash spark
            // spawns at the snapped floor position.
            personagem.AplicarFisica(ImpulsoHorizontal, 0, Atrito, 0, 0, 0, true);
            Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Dash 1").Play();

            telaLuta.InserirSpark(new Dash(personagem.Posicao, personagem.ViradoParaDireita), PosicaoNaCamada.Frente);
        }

        public override void Update(int frameAtual)
        {
            personagem.AtualizarFisica();

            if (AnimacaoChegouAoFim())
            {
                personagem.ControladorEstados.TrocarEstado("Gingando");
            }
        }
    }
}
