/*
 * Runs Lourenco's short forward dash. On entry the character stays controllable, gets a horizontal
 * impulse with friction, and a dash spark and the "Dash 1" sound are emitted. Each frame the
 * physics advances until the animation ends, and then every physics argument is zeroed and the
 * state machine switches to Gingando.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.New;
using Zalvovo.TrafMinimal.Som;
using Zalvovo.TrafMinimal.Sparks;
using Zalvovo.Engine;

namespace Zalvovo.TrafMinimal.Personagens.Lourenco.Estados
{
    public class EstadoDashFrenteCurto : EstadoPersonagem
    {
        public EstadoDashFrenteCurto(Personagem personagem) : base("DashFrenteCurto", "DashFrente01", personagem)
        {
        }

        /// <summary>
        /// Both tuning values are read from Constantes.Lourenco on every access, not cached, so a
        /// changed constant takes effect on the next dash.
        /// </summary>
        private float Atrito { get { return Constantes.Lourenco.Float("DashFrenteCurto.Atrito"); } }
        private float ImpulsoHorizontal { get { return Constantes.Lourenco.Float("DashFrenteCurto.ImpulsoHorizontal"); } }

        protected override IList<FalaEstado> GerarFalasEstado()
        {
            return new List<FalaEstado>
            {
                new FalaEstado("053", 2)
            };
        }

        /// <summary>
        /// These are the only actions that may follow the dash. Walking, guarding and another dash
        /// are not in the list.
        /// </summary>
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
            personagem.EstaControlavel = true;
            personagem.AplicarFisica(ImpulsoHorizontal, 0, Atrito, 0, 0, 0, true);

            // The spark receives the inverse of ViradoParaDireita, so its orientation flag is the
            // opposite of the character's facing flag.
            telaLuta.InserirSpark(new Dash(personagem.Posicao, !personagem.ViradoParaDireita), PosicaoNaCamada.Frente);
            Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Dash 1").Play();
        }

        public override void Update(int frameAtual)
        {
            personagem.AtualizarFisica();
            if (AnimacaoChegouAoFim())
            {
                // Passing zero for every physics argument before the switch keeps the entry
                // impulse and friction from still being applied once Gingando takes over.
                personagem.AplicarFisica(0, 0, 0, 0, 0, 0, true);
                personagem.ControladorEstados.TrocarEstado("Gingando", 1);
            }
        }
    }
}
