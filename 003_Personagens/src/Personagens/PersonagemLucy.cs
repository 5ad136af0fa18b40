/*
 * Defines the fighter "Lucy" on top of the Personagem base class. The constructor loads two blink
 * palettes, which the two palette properties hand back. The two deposit builders map string ids to
 * state and action objects, each bound to this instance. The IdEstado methods choose which of
 * those state ids to use for idle, intro, victory and time-out. The voice-line loaders fill
 * ListaAleatoria lists with FalaEstado entries for damage, poke damage, sphere breaking and
 * defeat. Any id an IdEstado method returns must be a key in the state dictionary.
 */
using Zalvovo.TrafMinimal.Personagens.Lucy.Acoes;
using Zalvovo.TrafMinimal.Som;
using Zalvovo.TrafMinimal.Personagens.Lucy.Estados;
using Zalvovo.Engine.Recursos;
using Zalvovo.TrafMinimal.Telas;
using Zalvovo.TrafMinimal.New;
using Zalvovo.TrafMinimal.Jogabilidade;
using System.Collections.Generic;
using System;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework;
using Zalvovo.Engine;

namespace Zalvovo.TrafMinimal.Personagens
{
	public class PersonagemLucy : Personagem
	{
		/// <summary>
		/// Both palettes are readonly and set only in the constructor, so the overriding properties
		/// below always return the same two loaded objects for the life of the instance.
		/// </summary>
		private readonly Paleta8Bits paletaPiscaUm, paletaPiscaDois;

		/// <summary>
		/// Returns the first blink palette loaded in the constructor. It is paired with
		/// PaletaPiscaDois.
		/// </summary>
		protected override Paleta8Bits PaletaPiscaUm
		{
			get { return paletaPiscaUm; }
		}

		protected override Paleta8Bits PaletaPiscaDois
		{
			get { return paletaPiscaDois; }
		}

		public PersonagemLucy()
			: base("Lucy")
		{
			// gerenciadorRecursos is not declared in this class, so it is inherited, and it is
			// used only after base("Lucy") has finished. The paths are relative and use backslash
			// separators.
			this.paletaPiscaUm = gerenciadorRecursos.Load<Paleta8Bits>(@"Conteudo\Paletas\piscada_1.plt");
			this.paletaPiscaDois = gerenciadorRecursos.Load<Paleta8Bits>(@"Conteudo\Paletas\piscada_2.plt");
		}

		/// <summary>
		/// Each call builds a fresh dictionary and new state objects, each given this character.
		/// The collection initializer uses Dictionary.Add, so a repeated key would throw
		/// ArgumentException here. The ids returned by IdEstadoGingando, IdEstadoApresentacao,
		/// IdEstadoVitoria and IdEstadoPerderTempo ("Gingando", "Apresentacao1", "Apresentacao2",
		/// "Vitoria1", "Vitoria3", "PerderTempo") all appear among these keys.
		/// </summary>
		protected override DepositoEstados CarregarDepositoEstados()
		{
			return new DepositoEstados(new Dictionary<string, Estado>
			{
				{ "ContraAtacar", new EstadoContraAtacar(this) },
				{ "AgarraoComeco", new EstadoAgarraoComeco(this) },
				{ "AgarraoLeva", new EstadoAgarraoLeva(this) },
				{ "AgarraoContinua", new EstadoAgarraoContinua(this) },
				{ "AgarraoEmpurrado", new EstadoAgarraoEmpurrado(this) },
				{ "AgarraoEscapando", new EstadoAgarraoEscapando(this) },
				{ "Dano01", new EstadoDano01(this) },
				{ "Dano01Chao", new EstadoDano01Chao(this) },
				{ "Dano02", new EstadoDano02(this) },
				{ "Dano03", new EstadoDano03(this) },
				{ "DanoCaindo", new EstadoDanoCaindo(this) },
				{ "Levantando", new EstadoLevantando(this) },
				{ "PerderTempo", new EstadoPerderTempo(this) },
				{ "Vitoria1", new EstadoVitoria1(this) },
				{ "Vitoria3", new EstadoVitoria3(this) },
				{ "Apresentacao1", new EstadoApresentacao1(this) },
				{ "Apresentacao2", new EstadoApresentacao2(this) },
				{ "Gingando", new EstadoGingando(this) },
				{ "VirandoEmPe", new EstadoVirandoEmPe(this) },
				{ "LevantarTrafFrente", new EstadoLevantarTrafFrente(this) },
				{ "LevantarTrafTras", new EstadoLevantarTrafTras(this) },
				{ "TrafFrenteEmPe", new EstadoTrafFrenteEmPe(this) },
				{ "TrafTrasEmPe", new EstadoTrafTrasEmPe(this) },
				{ "TrafBaixoEmPe", new EstadoTrafBaixoEmPe(this) },
				{ "TrafBaixoTrasEmPe", new EstadoTrafBaixoTrasEmPe(this) },
				{ "TrafCimaEmPe", new EstadoTrafCimaEmPe(this) },
				{ "CancelarTrafCimaEmPe", new EstadoCancelarTrafCimaEmPe(this) },
				{ "TrafEmPe", new EstadoTrafEmPe(this) },
				{ "TrafFrenteNoAr", new EstadoTrafFrenteNoAr(this) },
				{ "TrafTrasNoAr", new EstadoTrafTrasNoAr(this) },
				{ "TrafBaixoNoAr", new EstadoTrafBaixoNoAr(this) },
				{ "TrafBaixoNoArPousando", new EstadoTrafBaixoNoArPousando(this) },
				{ "TrafNoAr", new EstadoTrafNoAr(this) },
				{ "Especial1EmPe", new EstadoEspecial1EmPe(this) },
				{ "Especial2EmPe", new EstadoEspecial2EmPe(this) },
				{ "Especial2EmPePousando", new EstadoEspecial2EmPePousando(this) },
				{ "Especial2NoAr", new EstadoEspecial2NoAr(this) },
				{ "Especial2NoArCompleta", new EstadoEspecial2NoArCompleta(this) },
				{ "PuloParedeDaDireita", new EstadoPuloParedeDaDireita(this) },
				{ "PuloParedeDaEsquerda", new EstadoPuloParedeDaEsquerda(this) },
				{ "Abaixando", new EstadoAbaixando(this) },
				{ "Abaixada", new EstadoAbaixada(this) },
				{ "LevantandoAbaixada", new EstadoLevantandoAbaixada(this) },
				{ "VirandoAbaixada", new EstadoVirandoAbaixada(this) },
				{ "AndandoFrente", new EstadoAndandoFrente(this) },
				{ "AndandoTras", new EstadoAndandoTras(this) },
				{ "PreparandoPuloReto", new EstadoPreparandoPuloReto(this) },
				{ "PulandoRetoBaixo", new EstadoPulandoRetoBaixo(this) },
				{ "PulandoRetoAlto", new EstadoPulandoRetoAlto(this) },
				{ "PreparandoPuloTras", new EstadoPreparandoPuloTras(this) },
				{ "PulandoTrasBaixo", new EstadoPulandoTrasBaixo(this) },
				{ "PulandoTrasAlto", new EstadoPulandoTrasAlto(this) },
				{ "PreparandoPuloFrente", new EstadoPreparandoPuloFrente(this) },
				{ "PulandoFrenteBaixo", new EstadoPulandoFrenteBaixo(this) },
				{ "PulandoFrenteAlto", new EstadoPulandoFrenteAlto(this) },
				{ "Pousando", new EstadoPousando(this) },
				{ "ParandoAndarFrente", new EstadoParandoAndarFrente(this) },
				{ "ParandoAndarTras", new EstadoParandoAndarTras(this) },
				{ "PreparandoDashTras", new EstadoPreparandoDashTras(this) },
				{ "DashTrasCurto", new EstadoDashTrasCurto(this) },
				{ "DashTrasLongo", new EstadoDashTrasLongo(this) },
				{ "PreparandoDashFrente", new EstadoPreparandoDashFrente(this) },
				{ "DashFrenteCurto", new EstadoDashFrenteCurto(this) },
				{ "DashFrenteLongo", new EstadoDashFrenteLongo(this) },
				{ "CorrendoFrente", new EstadoCorrendoFrente(this) },
				{ "ParandoCorrer", new EstadoParandoCorrer(this) },
				{ "DefenderAbaixadaInicio", new EstadoDefenderAbaixadaInicio(this) },
				{ "DefenderAbaixadaCiclo", new EstadoDefenderAbaixadaCiclo(this) },
				{ "DefenderAbaixadaFim", new EstadoDefenderAbaixadaFim(this) },
				{ "DefenderEmPeInicio", new EstadoDefenderEmPeInicio(this) },
				{ "DefenderEmPeCiclo", new EstadoDefenderEmPeCiclo(this) },
				{ "DefenderEmPeFim", new EstadoDefenderEmPeFim(this) },
				{ "DefenderEmPeQuebrando", new EstadoDefenderEmPeQuebrando(this) },
				{ "DefenderNoArInicio", new EstadoDefenderNoArInicio(this) },
				{ "DefenderNoArCiclo", new EstadoDefenderNoArCiclo(this) },
				{ "DefenderNoArFim", new EstadoDefenderNoArFim(this) },
				{ "DefenderNoArQuebrando", new EstadoDefenderNoArQuebrando(this) },
				{ "RecuperandoParede", new EstadoRecuperandoParede(this) },
				{ "RecuperandoChao", new EstadoRecuperandoChao(this) },
			});
		}

		/// <summary>
		/// Builds the action table the same way as the state table, with new Acao objects bound to
		/// this character on each call. Many keys, such as "TrafFrenteEmPe", match state keys, but
		/// the two tables are separate dictionaries, so the overlap causes no clash. Some names
		/// exist on one side only, such as "Agarrar" or "PararCorrer" here against "ParandoCorrer"
		/// among the states.
		/// </summary>
		protected override DepositoAcoes CarregarDepositoAcoes()
		{
			return new DepositoAcoes(new Dictionary<string, Acao>
			{
				{ "ContraAtacar", new AcaoContraAtacar(this) },
				{ "Agarrar", new AcaoAgarrar(this) },
				{ "EscaparAgarrao", new AcaoEscaparAgarrao(this) },
				{ "LevantarTrafFrente", new AcaoLevantarTrafFrente(this) },
				{ "LevantarTrafTras", new AcaoLevantarTrafTras(this) },
				{ "TrafFrenteEmPe", new AcaoTrafFrenteEmPe(this) },
				{ "TrafTrasEmPe", new AcaoTrafTrasEmPe(this) },
				{ "TrafBaixoEmPe", new AcaoTrafBaixoEmPe(this) },
				{ "TrafBaixoTrasEmPe", new AcaoTrafBaixoTrasEmPe(this) },
				{ "TrafCimaEmPe", new AcaoTrafCimaEmPe(this) },
				{ "TrafEmPe", new AcaoTrafEmPe(this) },
				{ "TrafFrenteNoAr", new AcaoTrafFrenteNoAr(this) },
				{ "TrafTrasNoAr", new AcaoTrafTrasNoAr(this) },
				{ "TrafBaixoNoAr", new AcaoTrafBaixoNoAr(this) },
				{ "TrafNoAr", new AcaoTrafNoAr(this) },
				{ "Especial1EmPe", new AcaoEspecial1EmPe(this) },
				{ "Especial2EmPe", new AcaoEspecial2EmPe(this) },
				{ "Especial2NoAr", new AcaoEspecial2NoAr(this) },
				{ "PuloParedeDaDireita", new AcaoPuloParedeDaDireita(this) },
				{ "PuloParedeDaEsquerda", new AcaoPuloParedeDaEsquerda(this) },
				{ "Abaixar", new AcaoAbaixar(this) },
				{ "InterromperAbaixar", new AcaoInterromperAbaixar(this) },
				{ "LevantarAbaixada", new AcaoLevantarAbaixada(this) },
				{ "InterromperLevantar", new AcaoInterromperLevantar(this) },
				{ "AndarFrente", new AcaoAndarFrente(this) },
				{ "AndarTras", new AcaoAndarTras(this) },
				{ "PrepararPuloTras", new AcaoPrepararPuloTras(this) },
				{ "PrepararPuloFrente", new AcaoPrepararPuloFrente(this) },
				{ "PrepararPuloReto", new AcaoPrepararPuloReto(this) },
				{ "PararAndarFrente", new AcaoPararAndarFrente(this) },
				{ "PararAndarTras", new AcaoPararAndarTras(this) },
				{ "PrepararDashTras", new AcaoPrepararDashTras(this) },
				{ "PrepararDashFrente", new AcaoPrepararDashFrente(this) },
				{ "PararCorrer", new AcaoPararCorrer(this) },
				{ "DefenderAbaixada", new AcaoDefenderAbaixada(this) },
				{ "DefenderAbaixadaCiclo", new AcaoDefenderAbaixadaCiclo(this) },
				{ "DefenderAbaixadaInterromper", new AcaoDefenderAbaixadaInterromper(this) },
				{ "DefenderEmPe", new AcaoDefenderEmPe(this) },
				{ "DefenderEmPeCiclo", new AcaoDefenderEmPeCiclo(this) },
				{ "DefenderEmPeInterromper", new AcaoDefenderEmPeInterromper(this) },
				{ "DefenderNoAr", new AcaoDefenderNoAr(this) },
				{ "DefenderNoArCiclo", new AcaoDefenderNoArCiclo(this) },
				{ "DefenderNoArInterromper", new AcaoDefenderNoArInterromper(this) },
				{ "Recuperar", new AcaoRecuperar(this) },
			});
		}

		/// <summary>
		/// Ignores telaLuta and always returns the same idle state id.
		/// </summary>
		public override string IdEstadoGingando(TelaLuta telaLuta)
		{
			return "Gingando";
		}

		public override string IdEstadoApresentacao(TelaLuta telaLuta)
		{
			// Only IndiceJogador.Um gets "Apresentacao1". Every other index falls to the else
			// branch and gets "Apresentacao2".
			if (this.IndiceJogador == IndiceJogador.Um)
				return "Apresentacao1";
			else
				return "Apresentacao2";
		}

		public override string IdEstadoVitoria(TelaLuta telaLuta)
		{
			// The Random comes from the Servicos locator rather than being created here.
			Random random = Servicos.Get<Random>();
			// Next(2) returns 0 or 1, so the two victory states are chosen about equally often.
			// For example, 0 gives "Vitoria1" and 1 gives "Vitoria3". There is no "Vitoria2" key
			// in the state table, and this method never asks for one.
			int escolhido = random.Next(2);
			if (escolhido == 0)
				return "Vitoria1";
			else
				return "Vitoria3";
		}

		/// <summary>
		/// Ignores telaLuta and always returns the time-out state id.
		/// </summary>
		public override string IdEstadoPerderTempo(TelaLuta telaLuta)
		{
			return "PerderTempo";
		}

		/// <summary>
		/// Damage voice lines, with two clip ids. Every FalaEstado in this file is built with the
		/// same second argument 4, and every ListaAleatoria is built with the same trailing 2.
		/// Across the four lists, only the clip ids and their count differ.
		/// </summary>
		protected override ListaAleatoria<FalaEstado> CarregarFalasDano()
		{
			return new ListaAleatoria<FalaEstado>(new FalaEstado[]
				{
					new FalaEstado("009", 4),
					new FalaEstado("010", 4),
				}, 2);
		}

		/// <summary>
		/// This list holds a single entry, "008", so it is the only clip available for poke damage.
		/// </summary>
		protected override ListaAleatoria<FalaEstado> CarregarFalasDanoPoke()
		{
			return new ListaAleatoria<FalaEstado>(new FalaEstado[]
				{
					new FalaEstado("008", 4),
				}, 2);
		}

		/// <summary>
		/// Three sphere-breaking clips, "011" to "013", built with the same arguments as the other
		/// lists.
		/// </summary>
		protected override ListaAleatoria<FalaEstado> CarregarFalasQuebrandoEsfera()
		{
			return new ListaAleatoria<FalaEstado>(new FalaEstado[]
				{
					new FalaEstado("011", 4),
					new FalaEstado("012", 4),
					new FalaEstado("013", 4),
				}, 2);
		}

		/// <summary>
		/// Five defeat clips, "058" to "062". Like the other loaders, this one builds a new array
		/// and list on each call.
		/// </summary>
		protected override ListaAleatoria<FalaEstado> CarregarFalasDerrota()
		{
			return new ListaAleatoria<FalaEstado>(new FalaEstado[]
				{
					new FalaEstado("058", 4),
					new FalaEstado("059", 4),
					new FalaEstado("060", 4),
					new FalaEstado("061", 4),
					new FalaEstado("062", 4),
				}, 2);
		}

	}
}
