/*
 * Performs a short forward dash that stays controllable throughout. Entry applies
 * ImpulsoHorizontal with friction Atrito and plays a dash spark and sound. Each frame advances
 * physics until the animation ends, when physics is re-applied with no arguments and the state
 * returns to Gingando. Attacks and jump preparations can be chosen at any point during the dash.
 */
using System.Collections.Generic;
using Zalvovo.Engine;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.New;
using Zalvovo.TrafMinimal.Sparks;

namespace Zalvovo.TrafMinimal.Personagens.CristianoB.Estados
{
    public class EstadoDashFrenteCurto : EstadoPersonagem
    {
        private float Atrito { get { return Constantes.CristianoB.Float("DashFrenteCurto.Atrito"); } }
        private float ImpulsoHorizontal { get { return Constantes.CristianoB.Float("DashFrenteCurto.ImpulsoHorizontal"); } }

        public EstadoDashFrenteCurto(Personagem personagem) : base("DashFrenteCurto", "DashFrente01", personagem) { }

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
                "PrepararPuloReto"
            };
        }

        protected override void OnInicializar()
        {
            // Control is granted at once, so actions that check EstaControlavel can interrupt the
            // dash on any frame without needing a cancel window.
            personagem.EstaControlavel = true;
            personagem.AplicarFisica(ImpulsoHorizontal, 0, Atrito);

            telaLuta.InserirSpark(new Dash(personagem.Posicao, !personagem.ViradoParaDireita));
            
            Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Dash 1").Play();
        }

        public override void Update(int frameAtual)
        {
            personagem.AtualizarFisica();
            
            if (AnimacaoChegouAoFim())
            {
                // The no-argument AplicarFisica call comes before the switch, as in
                // EstadoTrafBaixoEmPe. This keeps the dash's own impulse and friction from being
                // the last physics setup the next state inherits.
                personagem.AplicarFisica();
                personagem.ControladorEstados.TrocarEstado("Gingando");
            }
        }
    }
}
