/*
 * Drives an attack state for Lourenco. On entry it removes control, corrects facing and adds 10 to
 * Gana. Each frame it runs physics, and on one configured frame it adds a horizontal impulse with
 * a dash spark and sound. When the animation ends it clears all motion and hands over to Abaixado.
 * Tuning values come from Lourenco's constants table, under keys prefixed with the state id.
 */
using Microsoft.Xna.Framework;
using Zalvovo.Ecs;
using Zalvovo.Engine;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.New;
using Zalvovo.TrafMinimal.Som;
using Zalvovo.TrafMinimal.Sparks;
using System.Collections.Generic;

namespace Zalvovo.TrafMinimal.Personagens.Lourenco.Estados
{
    public class EstadoTrafBaixoEmPe : EstadoPersonagem
    {
        public EstadoTrafBaixoEmPe(Personagem personagem) : base("TrafBaixoEmPe", "BotaoBaixo", personagem) { }

        #region Propriedades
        /// <summary>
        /// Each of these values is looked up again on every access, using the state id plus a
        /// suffix, for example TrafBaixoEmPe.Atrito.
        /// </summary>
        private float Atrito => Constantes.Lourenco.Float(Id + ".Atrito");
        private float ImpulsoHorizontal => Constantes.Lourenco.Float(Id + ".ImpulsoHorizontal");
        private int PrimeiroFrameCancel => Constantes.Lourenco.Int(Id + ".PrimeiroFrameCancel");
        private int UltimoFrameCancel => Constantes.Lourenco.Int(Id + ".UltimoFrameCancel");
        private int FrameImpulso => Constantes.Lourenco.Int(Id + ".FrameImpulso");
        public override bool DeAtaque => true;
        #endregion

        #region Métodos
        protected override IList<FalaEstado> GerarFalasEstado()
        {
            return new List<FalaEstado>()
            {
                new FalaEstado("034", 2),
                new FalaEstado("035", 2),
                new FalaEstado("036", 2),
                new FalaEstado("037", 2),
                new FalaEstado("041", 2),
                new FalaEstado("044", 2),
                new FalaEstado("057", 2),
            };
        }

        public override bool PodeCancelarNesteFrame(int frame)
        {
            // Both bounds are exclusive: with PrimeiroFrameCancel 3 and UltimoFrameCancel 8, only
            // frames 4 to 7 can be cancelled.
            return frame > PrimeiroFrameCancel && frame < UltimoFrameCancel;
        }

        protected override ICollection<string> GerarIdsProximasAcoesPossiveis()
        {
            return new List<string>()
            {
                "Especial2EmPe",
                "Especial1EmPe",
                "PrepararDashTras",
                "PrepararDashFrente",
                "TrafCimaEmPe",
                "TrafFrenteEmPe",
                "TrafTrasEmPe",
                "TrafEmPe"
            };
        }

        protected override void OnInicializar()
        {
            CorrigirLado(false);
            personagem.EstaControlavel = false;
            personagem.Gana += 10;
        }

        public override void Update(int frameAtual)
        {
            // The equality test fires the impulse, spark and sound on that single frame only; if
            // FrameImpulso is never reached, no impulse is applied.
            if (frameAtual == FrameImpulso)
            {
                personagem.AplicarFisica(ImpulsoHorizontal, 0, Atrito, 0, 0, 0);
                // The spark receives the negated facing flag, whereas EstadoRecuperandoChao passes
                // ViradoParaDireita directly.
                telaLuta.InserirSpark(new Dash(personagem.Posicao, !personagem.ViradoParaDireita), PosicaoNaCamada.Frente);
                Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Dash 1").Play();
            }
            personagem.AtualizarFisica();
            if (AnimacaoChegouAoFim())
            {
                // Zeroing the physics before the switch keeps the remaining impulse from carrying
                // into Abaixado.
                personagem.AplicarFisica(0, 0, 0, 0, 0, 0);
                personagem.ControladorEstados.TrocarEstado("Abaixado");
            }
        }
        #endregion
    }
}
