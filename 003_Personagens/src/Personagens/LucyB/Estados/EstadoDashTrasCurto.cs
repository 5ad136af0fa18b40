/*
 * Short backward dash for LucyB. OnInicializar applies a horizontal impulse with friction from the
 * constants table, spawns a dash spark and plays the dash sound. Update runs physics until the
 * animation ends, then clears motion and returns to Gingando. Control stays on, so the listed
 * attacks and jump preparations can cut the dash short.
 */
using System.Collections.Generic;
using Zalvovo.Engine;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.New;
using Zalvovo.TrafMinimal.Sparks;

namespace Zalvovo.TrafMinimal.Personagens.LucyB.Estados
{
    public class EstadoDashTrasCurto : EstadoPersonagem
    {
        public EstadoDashTrasCurto(Personagem personagem)
            : base("DashTrasCurto", "Dash01", personagem)
        {
        }
        
        private float Atrito
        {
            get
            {
                return Constantes.LucyB.Float("DashTrasCurto.Atrito");
            }
        }

        private float ImpulsoHorizontal
        {
            get
            {
                return Constantes.LucyB.Float("DashTrasCurto.ImpulsoHorizontal");
            }
        }

        protected override ICollection<string> GerarIdsProximasAcoesPossiveis()
        {
            return new List<string>
            {
                // prioridade mais alta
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
                // prioridade mais baixa
            };
        }

        protected override void OnInicializar()
        {
            personagem.EstaControlavel = true;
            personagem.AplicarFisica(ImpulsoHorizontal, 0, Atrito, 0, 0, 0, true);
            // The spark uses the facing direction as is, the reverse of the forward dash, which
            // flips it.
            telaLuta.InserirSpark(new Dash(personagem.Posicao, personagem.ViradoParaDireita), PosicaoNaCamada.Frente);
            Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Dash 1").Play();
        }

        public override void Update(int frameAtual)
        {
            personagem.AtualizarFisica();

            if (AnimacaoChegouAoFim())
            {
                // Passing all-zero arguments stops the character before the hand-off, so dash
                // speed does not carry into Gingando.
                personagem.AplicarFisica(0, 0, 0, 0, 0, 0, true);
                personagem.ControladorEstados.TrocarEstado("Gingando", 1);
            }
        }
    }
}
