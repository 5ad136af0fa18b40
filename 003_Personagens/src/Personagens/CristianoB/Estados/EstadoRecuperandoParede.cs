/*
 * Recovery off a wall after a hit: the character loses control, leaves the ground and plays a jump
 * sound, and when the wall-recovery animation ends it continues as PulandoFrenteAlto.
 */
using Zalvovo.Engine;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.Sparks;
using Zalvovo.TrafMinimal.New;

namespace Zalvovo.TrafMinimal.Personagens.CristianoB.Estados
{
    public class EstadoRecuperandoParede
        : EstadoPersonagem
    {

        public EstadoRecuperandoParede(Personagem personagem)
            : base("RecuperandoParede", "RecuperaParede", personagem)
        {


        }

        #region Privados
        protected override void OnInicializar()
        {
            personagem.EstaControlavel = false;
            // Faces right when at or past the left wall and left otherwise, so it turns away from
            // whichever wall it reached.
            personagem.ViradoParaDireita = personagem.Posicao.X <= cenario.XParedeEsquerda;
            personagem.EstaNoChao = false;
            personagem.AplicarFisica();
            Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Pulo Fraco").Play();
        }

        #endregion

        #region Interface

        public override void Update(int frameAtual)
        {
            if (AnimacaoChegouAoFim())
            {
                personagem.ControladorEstados.TrocarEstado("PulandoFrenteAlto");
            }
        }

        #endregion
    }
}
