/*
 * Short forward dash: entry applies a horizontal impulse with friction, spawns a dash spark facing
 * opposite to the character and plays a sound, then each frame advances physics until the
 * animation ends, when the physics values are zeroed and the state returns to Gingando.
 */
using System.Collections.Generic;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.Som;

namespace Zalvovo.TrafMinimal.Personagens.Lucy.Estados
{
    public class EstadoDashFrenteCurto : EstadoPersonagem
    {

        #region Atributos
        private float Atrito
        {
            get { return New.Constantes.Lucy.Float("DashFrenteCurto.Atrito"); }
        }

        private float ImpulsoHorizontal
        {
            get { return New.Constantes.Lucy.Float("DashFrenteCurto.ImpulsoHorizontal"); }
        }
        #endregion

        #region Construtor

        public EstadoDashFrenteCurto(Personagem personagem) : base("DashFrenteCurto", "Dash01Frente", personagem) { }

        #endregion

        #region Método

        #region Standard

        protected override ICollection<string> GerarIdsProximasAcoesPossiveis()
        {
            return new List<string>
                   {
                       "Especial2EmPe",
                       "Especial1EmPe",

                       "TrafBaixoTrasEmPe",
                       "TrafBaixoEmPe",
                       "TrafCimaEmPe",
                       "TrafFrenteEmPe",
                       "TrafTrasEmPe",
                       "TrafEmPe",

                       "PrepararPuloTras",
                       "PrepararPuloFrente",
                       "PrepararPuloReto",
                   };
        }

        protected override void OnInicializar()
        {
            // Control stays on throughout, so the attacks and jump preparations in the list can
            // interrupt the dash at any frame; walks, defences and further dashes are absent.
            personagem.EstaControlavel = true;
            personagem.AplicarFisica(ImpulsoHorizontal, 0, Atrito, 0, 0, 0, true);
            telaLuta.InserirSpark(new Sparks.Dash(personagem.Posicao, !personagem.ViradoParaDireita), New.PosicaoNaCamada.Frente);

            Engine.Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Dash 1").Play();
        }

        public override void Update(int frameAtual)
        {
            personagem.AtualizarFisica();

            if (AnimacaoChegouAoFim())
            {
                // This zeroing runs only on the natural end; a dash cut short by another action
                // skips it.
                personagem.AplicarFisica(0, 0, 0, 0, 0, 0, true);
                personagem.ControladorEstados.TrocarEstado("Gingando", 1);
            }
        }
        #endregion

        #endregion
    }
}
