/*
 * Runs a standing low attack that slides forward. On entry it takes control away and adds 10 Gana.
 * At FrameImpulso it pushes with friction and adds a dash spark and sound. Control returns at
 * FrameControlavel, and when the animation ends physics is reset and the state drops into
 * "Abaixada". Inside an exclusive frame window it can be cancelled into most standing actions.
 */
using System.Collections.Generic;
using Zalvovo.Ecs;
using Zalvovo.Engine;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.New;
using Zalvovo.TrafMinimal.Som;
using Zalvovo.TrafMinimal.Sparks;

namespace Zalvovo.TrafMinimal.Personagens.LucyB.Estados
{
    public class EstadoTrafBaixoEmPe : EstadoPersonagem
    {
        public EstadoTrafBaixoEmPe(Personagem personagem)
            : base("TrafBaixoEmPe", "BotaoBaixo", personagem)
        {
        }

        private float Atrito { get { return Constantes.LucyB.Float("TrafBaixoEmPe.Atrito"); } }
        private float ImpulsoHorizontal { get { return Constantes.LucyB.Float("TrafBaixoEmPe.ImpulsoHorizontal"); } }
        private int PrimeiroFrameCancel { get { return Constantes.LucyB.Int("TrafBaixoEmPe.PrimeiroFrameCancel"); } }
        private int UltimoFrameCancel { get { return Constantes.LucyB.Int("TrafBaixoEmPe.UltimoFrameCancel"); } }
        private int FrameImpulso { get { return Constantes.LucyB.Int("TrafBaixoEmPe.FrameImpulso"); } }
        private int FrameControlavel { get { return Constantes.LucyB.Int("TrafBaixoEmPe.FrameControlavel"); } }

        /// <summary>
        /// Counts as an attack, so the adversary's block actions can fire, and cancels that check
        /// PegouAlgumHit also need a landed hit.
        /// </summary>
        public override bool DeAtaque
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Both bounds are exclusive. For example, PrimeiroFrameCancel 2 and UltimoFrameCancel 6
        /// allow frames 3, 4 and 5.
        /// </summary>
        public override bool PodeCancelarNesteFrame(int frame)
        {
            return frame > PrimeiroFrameCancel && frame < UltimoFrameCancel;
        }

        /// <summary>
        /// The list covers specials, dashes, other attacks, the grab, jump preparations, blocking,
        /// crouching and walking.
        /// </summary>
        protected override ICollection<string> GerarIdsProximasAcoesPossiveis()
        {
            return new List<string>
                {
                    "Especial2EmPe", "Especial1EmPe", "PrepararDashTras", "PrepararDashFrente",
                    "TrafCimaEmPe","TrafBaixoTrasEmPe", "Agarrar", "TrafFrenteEmPe", "TrafTrasEmPe",
                    "TrafEmPe","PrepararPuloTras", "PrepararPuloFrente", "PrepararPuloReto", "DefenderAbaixada",
                    "DefenderEmPe", "Abaixar","AndarFrente","AndarTras"
                };
        }

        protected override IList<FalaEstado> GerarFalasEstado()
        {
            return new List<FalaEstado>()
            {
                new FalaEstado("001", 2),
                new FalaEstado("002", 2),
                new FalaEstado("003", 2),
                new FalaEstado("004", 2)
            };
        }

        protected override void OnInicializar()
        {
            CorrigirLado(false);

            personagem.EstaControlavel = false;
            // Each use adds 10 Gana toward the 100 that paid cancels require.
            personagem.Gana += 10;
        }

        public override void Update(int frameAtual)
        {
            // The push is applied once, at FrameImpulso. The dash spark is given the opposite of
            // the facing direction, and the sound plays on the same frame.
            if (frameAtual == FrameImpulso)
            {
                personagem.AplicarFisica(ImpulsoHorizontal, 0, Atrito, 0, 0, 0, true);
                telaLuta.InserirSpark(new Dash(personagem.Posicao, !personagem.ViradoParaDireita), PosicaoNaCamada.Frente);
                Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Dash 1").Play();
            }
            personagem.AtualizarFisica();

            // Control comes back at FrameControlavel, which can be before the animation ends, so
            // ordinary actions open up while the slide is still playing.
            if (frameAtual == FrameControlavel)
            {
                personagem.EstaControlavel = true;
            }
            if (AnimacaoChegouAoFim())
            {
                // Physics is zeroed before the switch, so the slide from FrameImpulso does not
                // carry into "Abaixada".
                personagem.AplicarFisica(0, 0, 0, 0, 0, 0, true);
                personagem.ControladorEstados.TrocarEstado("Abaixada", 1);
            }
        }
    }
}
