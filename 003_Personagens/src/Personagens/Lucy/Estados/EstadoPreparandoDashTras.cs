/*
 * Defines the wind-up before a back dash. On entry it locks control and, when the controller
 * reports a standing attack state, plays one of two cancel lines. On frame 4 it samples whether
 * back is held, and on frame 5 it switches to the long or short back dash.
 */
using System;
using Zalvovo.Engine.ManuseioEntrada.Controles;
using Zalvovo.Engine;
using Zalvovo.TrafMinimal.New;
using Zalvovo.Ecs;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.Som;

namespace Zalvovo.TrafMinimal.Personagens.Lucy.Estados
{
    public class EstadoPreparandoDashTras : EstadoPersonagem
    {
        /// <summary>
        /// Set on frame 4 and read on frame 5. It is not reset on entry.
        /// </summary>
        bool longo;

        /// <summary>
        /// Shared by every entry into this state. Index 1 is the one forced against either Lucy
        /// fighter.
        /// </summary>
        private readonly FalaEstado[] falasCancelamento = new FalaEstado[]
        {
              new FalaEstado("081", 2),
              new FalaEstado("024", 2)
        };

        public EstadoPreparandoDashTras(Personagem personagem) 
            : base("PreparandoDashTras", "Dash00", personagem)
        {

        }

        protected override void OnInicializar()
        {
            personagem.EstaControlavel = false;

            // Only when the current state id reported by the controller is one of these standing
            // attacks does a cancel line play.
            if (personagem.ControladorEstados.EstadoAtual.Id == "Especial2EmPe" ||
                personagem.ControladorEstados.EstadoAtual.Id == "Especial1EmPe" ||
                personagem.ControladorEstados.EstadoAtual.Id == "TrafBaixoEmPe" ||
                personagem.ControladorEstados.EstadoAtual.Id == "TrafCimaEmPe" ||
                personagem.ControladorEstados.EstadoAtual.Id == "TrafFrenteEmPe" ||
                personagem.ControladorEstados.EstadoAtual.Id == "TrafTrasEmPe" ||
                personagem.ControladorEstados.EstadoAtual.Id == "TrafEmPe")
            {
                // Against PersonagemLucy or PersonagemLucyB, the second line is always used and
                // the random pick is skipped.
                if (adversario is PersonagemLucy || adversario is PersonagemLucyB)
                {
                    personagem.ControladorFalas.ReproduzirFala(falasCancelamento[1]);
                    return;
                }

                var random = Servicos.Get<Random>();
                // Next(2) returns 0 or 1, which picks either line with equal chance.
                int indice = random.Next(2);

                personagem.ControladorFalas.ReproduzirFala(falasCancelamento[indice]);
            }
        }

        public override void Update(int frameAtual)
        {
            if (frameAtual == 4)
            {
                // Back is relative to facing and is sampled only on this frame, so holds before or
                // after it do not count.
                longo = GetDirecionalHorizontalSegurado() == DirecionalSegurado.Tras;
            }

            if (frameAtual == 5)
            {
                // The long dash follows only if back was held on frame 4.
                personagem.ControladorEstados.TrocarEstado(longo ? "DashTrasLongo" : "DashTrasCurto", 1);
            }
        }
    }
}
