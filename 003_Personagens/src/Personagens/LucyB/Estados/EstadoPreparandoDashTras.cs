/*
 * Runs the short wind-up before a backward dash. On entry it may play a cancel voice line; it
 * reads the held direction at frame 4 and switches to the long or short dash at frame 5.
 */
using Zalvovo.Engine;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.Som;
using Zalvovo.TrafMinimal.Telas;
using System;
using Microsoft.Xna.Framework;

namespace Zalvovo.TrafMinimal.Personagens.LucyB.Estados
{
    public class EstadoPreparandoDashTras : EstadoPersonagem
    {
        bool longo;
        private readonly FalaEstado[] falasCancelamento = new[]
        {
            new FalaEstado("081", 2),
            new FalaEstado("024", 2)
        };
        public EstadoPreparandoDashTras(Personagem personagem) : base("PreparandoDashTras", "Dash00", personagem) { }
        protected override void OnInicializar()
        {
            personagem.EstaControlavel = false;
            // The line plays only when the current state Id is one of these seven standing
            // attacks.
            if (personagem.ControladorEstados.EstadoAtual.Id == "Especial2EmPe" ||
                personagem.ControladorEstados.EstadoAtual.Id == "Especial1EmPe" ||
                personagem.ControladorEstados.EstadoAtual.Id == "TrafBaixoEmPe" ||
                personagem.ControladorEstados.EstadoAtual.Id == "TrafCimaEmPe" ||
                personagem.ControladorEstados.EstadoAtual.Id == "TrafFrenteEmPe" ||
                personagem.ControladorEstados.EstadoAtual.Id == "TrafTrasEmPe" ||
                personagem.ControladorEstados.EstadoAtual.Id == "TrafEmPe")
            {
                // Against a Lucy or LucyB adversary the second line always plays; otherwise
                // Next(2) picks index 0 or 1 at random.
                if (adversario is PersonagemLucy || adversario is PersonagemLucyB)
                {
                    personagem.ControladorFalas.ReproduzirFala(falasCancelamento[1]);
                }
                else
                {
                    var rnd = Servicos.Get<Random>();
                    var index = rnd.Next(2);
                    personagem.ControladorFalas.ReproduzirFala(falasCancelamento[index]);
                }
            }
        }
        public override void Update(int frameAtual)
        {
            if (frameAtual == 4)
            {
                // Input is sampled one frame before the switch, and longo is overwritten each
                // time, so no earlier value carries into the choice.
                longo = GetDirecionalHorizontalSegurado() == DirecionalSegurado.Tras;
            }
            if (frameAtual == 5)
            {
                personagem.ControladorEstados.TrocarEstado(longo ? "DashTrasLongo" : "DashTrasCurto", 1); //1 - no mesmo frame
            }
        }
    }
}
