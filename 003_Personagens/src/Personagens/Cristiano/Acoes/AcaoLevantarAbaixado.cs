/*
 * Defines an action leading to LevantandoAbaixado. It fires whenever the fighter is controllable
 * and on the ground, with no other checks.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Zalvovo.Engine;
using Zalvovo.Ecs;
using Zalvovo.Engine.ManuseioEntrada.Controles;
using Zalvovo.TrafMinimal.New;
using Zalvovo.TrafMinimal.Telas;
using Zalvovo.TrafMinimal.Jogabilidade;

namespace Zalvovo.TrafMinimal.Personagens.Cristiano.Acoes
{
    public class AcaoLevantarAbaixado : AcaoPersonagem
    {
        public AcaoLevantarAbaixado(Personagem personagem)
            : base("LevantarAbaixado", "LevantandoAbaixado", "SoltarBaixo", personagem)
        {

        }

        public override ExecucaoAcao ExecucaoAcaoNesteFrame()
        {
            // There is no cancel path here, so while the fighter is not controllable this never
            // fires, whatever the current state allows.
            var foiExecutada = personagem.EstaControlavel && personagem.EstaNoChao;

            return new ExecucaoAcao()
            {
                FoiExecutada = foiExecutada,
                IdEstado = IdEstado
            };
        }
    }
}
