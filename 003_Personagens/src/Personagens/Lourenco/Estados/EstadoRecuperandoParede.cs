/*
 * Recovery off a wall after a hit. On entry control is removed, the facing is set away from the
 * left wall when at it, the character leaves the ground, AplicarFisica gets all-zero values and a
 * jump sound plays. When the animation ends, the state continues as "PulandoFrenteAlto".
 */
using System.Collections.Generic;
using Zalvovo.Engine;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.Som;

namespace Zalvovo.TrafMinimal.Personagens.Lourenco.Estados
{
    public class EstadoRecuperandoParede : EstadoPersonagem
    {
        public EstadoRecuperandoParede(Personagem personagem) : base("RecuperandoParede", "RecuperaParede", personagem)
        {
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
            personagem.EstaControlavel = false;
            // At or past the left wall the character faces right; anywhere else, including at the
            // right wall, it faces left.
            personagem.ViradoParaDireita = personagem.Posicao.X <= cenario.XParedeEsquerda;

            personagem.EstaNoChao = false;
            personagem.AplicarFisica(0, 0, 0, 0, 0, 0, true);

            Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Pulo Fraco").Play();
        }

        /// <summary>
        /// No physics step runs here, so this state leaves the body where it was on entry until the
        /// animation finishes.
        /// </summary>
        public override void Update(int frameAtual)
        {
            if (this.AnimacaoChegouAoFim())
            {
                personagem.ControladorEstados.TrocarEstado("PulandoFrenteAlto");
            }
        }
    }
}
